using System;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// The answer of a message box.
	/// </summary>
	public class MessageBoxEventArgs : EventArgs
	{
		private DialogResult _dialogResult;

		/// <summary>
		/// Initializes a new instance of the <see cref="MessageBoxEventArgs"/> class.
		/// </summary>
		/// <param name="dialogResult">The answer.</param>
		public MessageBoxEventArgs(DialogResult dialogResult)
		{
			this._dialogResult = dialogResult;
		}

		/// <summary>
		/// Gets the answer.
		/// </summary>
		public DialogResult DialogResult
		{
			get
			{
				return this._dialogResult;
			}
		}
	}
}
