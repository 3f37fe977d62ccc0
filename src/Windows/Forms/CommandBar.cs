using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// The pendant's command bar: each item of its menu in an equal-width cell.
	/// </summary>
	public class CommandBar : Control
	{
		private MainMenu _menu = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="CommandBar"/> class.
		/// </summary>
		public CommandBar() : base()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// Gets or sets the menu whose items are the bar's cells.
		/// </summary>
		public MainMenu Menu
		{
			get
			{
				return this._menu;
			}

			set
			{
				this._menu = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Paints each item: its image if it has one, else its text; disabled items greyed.
		/// </summary>
		/// <param name="pe">Paint event.</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			try
			{
				pe.Graphics.Clear(this.BackColor);
				int count = (this._menu == null) ? 0 : this._menu.MenuItems.Count;
				for (int i = 0; i < count; ++i)
				{
					System.Windows.Forms.MenuItem item = this._menu.MenuItems[i];
					Rectangle cell = new Rectangle(i * this.Width / count, 0, this.Width / count, this.Height);
					Image image = (item is MenuItem) ? ((MenuItem)item).Image : null;
					if (image == null)
					{
						TextFormatFlags center = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
						TextRenderer.DrawText(pe.Graphics, item.Text, TpsFont.Font12b, cell, item.Enabled ? this.ForeColor : SystemColors.GrayText, center);
					}
					else if (item.Enabled)
					{
						pe.Graphics.DrawImage(image, cell.X + (cell.Width - image.Width) / 2, cell.Y + (cell.Height - image.Height) / 2);
					}
					else
					{
						ControlPaint.DrawImageDisabled(pe.Graphics, image, cell.X + (cell.Width - image.Width) / 2, cell.Y + (cell.Height - image.Height) / 2, this.BackColor);
					}
					pe.Graphics.DrawRectangle(SystemPens.ControlDark, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
				}
				base.OnPaint(pe);
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "OnPaint", ex);
			}
		}

		/// <summary>
		/// Clicks the enabled item of the cell under the pointer.
		/// </summary>
		/// <param name="e">Mouse event.</param>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			try
			{
				base.OnMouseClick(e);
				if (this._menu != null && this._menu.MenuItems.Count > 0 && e.X >= 0 && e.X < this.Width)
				{
					System.Windows.Forms.MenuItem item = this._menu.MenuItems[e.X * this._menu.MenuItems.Count / this.Width];
					if (item.Enabled)
					{
						item.PerformClick();
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "OnMouseClick", ex);
			}
		}
	}
}
