using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// The pendant's message box: modeless, it reports the answer through a callback.
	/// </summary>
	public class GTPUMessageBox : Form
	{
		private MessageBoxEventHandler _callback;

		private GTPUMessageBox(MessageBoxEventHandler callback, string text, string caption, MessageBoxIcon icon, MessageBoxButtons buttons) : base()
		{
			this._callback = callback;
			this.Text = caption;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(400, 130);

			Icon image = (icon == MessageBoxIcon.Hand) ? SystemIcons.Hand : (icon == MessageBoxIcon.Question) ? SystemIcons.Question : (icon == MessageBoxIcon.Exclamation) ? SystemIcons.Exclamation : null;
			if (image != null)
			{
				PictureBox picture = new PictureBox();
				picture.Image = image.ToBitmap();
				picture.Bounds = new Rectangle(10, 10, 32, 32);
				this.Controls.Add(picture);
			}

			Label label = new Label();
			label.Text = text;
			label.Font = TpsFont.Font10b;
			label.Bounds = new Rectangle(52, 10, 338, 70);
			this.Controls.Add(label);

			DialogResult[] answers = (buttons == MessageBoxButtons.YesNo) ? new DialogResult[] { DialogResult.Yes, DialogResult.No } : new DialogResult[] { DialogResult.OK };
			for (int i = 0; i < answers.Length; ++i)
			{
				Button button = new Button();
				button.Text = answers[i].ToString();
				button.Tag = answers[i];
				button.Bounds = new Rectangle(this.ClientSize.Width - 100 * (answers.Length - i), 90, 90, 30);
				button.Click += new EventHandler(this._OnButtonClick);
				this.Controls.Add(button);
			}
		}

		/// <summary>
		/// Shows a box with the text and an OK button, and returns at once.
		/// </summary>
		/// <param name="parent">The control whose form owns the box.</param>
		/// <param name="callback">Called with the answer; may be null.</param>
		/// <param name="text">Text.</param>
		public static void Show(Control parent, MessageBoxEventHandler callback, string text)
		{
			GTPUMessageBox.Show(parent, callback, text, string.Empty, MessageBoxIcon.None, MessageBoxButtons.OK);
		}

		/// <summary>
		/// Shows a box with the text, a button for each answer the buttons allow, and returns at once.
		/// </summary>
		/// <param name="parent">The control whose form owns the box.</param>
		/// <param name="callback">Called with the answer; may be null.</param>
		/// <param name="text">Text.</param>
		/// <param name="caption">Caption.</param>
		/// <param name="icon">Icon.</param>
		/// <param name="buttons">OK, or Yes and No.</param>
		public static void Show(Control parent, MessageBoxEventHandler callback, string text, string caption, MessageBoxIcon icon, MessageBoxButtons buttons)
		{
			GTPUMessageBox box = new GTPUMessageBox(callback, text, caption, icon, buttons);
			box.Owner = parent.FindForm();
			box.Show();
		}

		private void _OnButtonClick(object sender, EventArgs e)
		{
			try
			{
				this.DialogResult = (DialogResult)((Button)sender).Tag;
				this.Close();
				if (this._callback != null)
				{
					this._callback(this, new MessageBoxEventArgs((DialogResult)((Button)sender).Tag));
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "_OnButtonClick", ex);
			}
		}
	}
}
