using System;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Resources;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// The pendant's text entry pad: a modeless window with a text box, OK and Cancel.
	/// </summary>
	public class AlphaPad : Form
	{
		private System.Windows.Forms.TextBox _textBox = new System.Windows.Forms.TextBox();

		/// <summary>
		/// Initializes a new instance of the <see cref="AlphaPad"/> class.
		/// </summary>
		public AlphaPad() : base()
		{
			TpsResourceManager tpsRM = new TpsResourceManager();
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(420, 90);
			this._textBox.Font = TpsFont.Font12b;
			this._textBox.Location = new Point(10, 10);
			this._textBox.Width = 400;
			this.Controls.Add(this._textBox);
			this.AcceptButton = this._AddButton(tpsRM.GetString("COMMON_TXT_OK"), DialogResult.OK, 230);
			this.CancelButton = this._AddButton(tpsRM.GetString("COMMON_TXT_CANCEL"), DialogResult.Cancel, 320);
		}

		/// <summary>
		/// Gets or sets the entered text.
		/// </summary>
		public string SelectedText
		{
			get
			{
				return this._textBox.Text;
			}

			set
			{
				this._textBox.Text = value;
			}
		}

		/// <summary>
		/// Shows the pad, owned by the parent's form, and returns at once.
		/// </summary>
		/// <param name="parent">Parent.</param>
		public void ShowMe(Control parent)
		{
			this.Owner = parent.FindForm();
			this.Show();
			this._textBox.Focus();
		}

		private Button _AddButton(string text, DialogResult result, int x)
		{
			Button button = new Button();
			button.Text = text;
			button.Tag = result;
			button.Location = new Point(x, 50);
			button.Size = new Size(90, 30);
			button.Click += new EventHandler(this._OnButtonClick);
			this.Controls.Add(button);
			return button;
		}

		private void _OnButtonClick(object sender, EventArgs e)
		{
			try
			{
				this.DialogResult = (DialogResult)((Button)sender).Tag;
				this.Close();
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "_OnButtonClick", ex);
			}
		}
	}
}
