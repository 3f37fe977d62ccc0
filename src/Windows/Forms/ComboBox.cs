using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// A pendant combo box: a drop-down list.
	/// </summary>
	public class ComboBox : System.Windows.Forms.ComboBox
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ComboBox"/> class.
		/// </summary>
		public ComboBox() : base()
		{
			this.DropDownStyle = ComboBoxStyle.DropDownList;
		}
	}
}
