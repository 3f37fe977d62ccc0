using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// The pendant's list: items in rows, picked by a click. An item may stand in several lists at once.
	/// </summary>
	public class ListView : Control
	{
		private const int RowHeight = 22;
		private ListViewItemCollection _items;
		private ColumnHeaderCollection _columns = new ColumnHeaderCollection();
		private View _view = View.Details;
		private ImageList _smallImageList = null;
		private bool _showSelection = false;
		private bool _showNumberOfItems = false;
		private ListViewItem _selectedItem = null;
		private VScrollBar _scrollBar = new VScrollBar();

		/// <summary>
		/// Raised by a left click on an enabled item, once it is the selected item.
		/// </summary>
		public event EventHandler ItemActivate = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="ListView"/> class.
		/// </summary>
		public ListView() : base()
		{
			this._items = new ListViewItemCollection(this);
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			this.BackColor = SystemColors.Window;
			this._scrollBar.Dock = DockStyle.Right;
			this._scrollBar.Visible = false;
			this._scrollBar.ValueChanged += new EventHandler(this._OnScroll);
			this.Controls.Add(this._scrollBar);
		}

		/// <summary>
		/// Gets the items.
		/// </summary>
		public ListViewItemCollection Items
		{
			get
			{
				return this._items;
			}
		}

		/// <summary>
		/// Gets the columns shown in details view.
		/// </summary>
		public ColumnHeaderCollection Columns
		{
			get
			{
				return this._columns;
			}
		}

		/// <summary>
		/// Gets or sets the view: Details shows the column headers and each item's first sub-item.
		/// </summary>
		public View View
		{
			get
			{
				return this._view;
			}

			set
			{
				this._view = value;
				this.PerformLayout();
			}
		}

		/// <summary>
		/// Gets or sets the item icons.
		/// </summary>
		public ImageList SmallImageList
		{
			get
			{
				return this._smallImageList;
			}

			set
			{
				this._smallImageList = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the selected item is highlighted.
		/// </summary>
		public bool ShowSelection
		{
			get
			{
				return this._showSelection;
			}

			set
			{
				this._showSelection = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the number of items is shown.
		/// </summary>
		public bool ShowNumberOfItems
		{
			get
			{
				return this._showNumberOfItems;
			}

			set
			{
				this._showNumberOfItems = value;
			}
		}

		/// <summary>
		/// Gets the item last clicked, or null when it is no longer in the list.
		/// </summary>
		public ListViewItem SelectedItem
		{
			get
			{
				return this._items.Contains(this._selectedItem) ? this._selectedItem : null;
			}
		}

		/// <summary>
		/// Sorts the items by text.
		/// </summary>
		public void Sort()
		{
			this._items.Sort(delegate(ListViewItem a, ListViewItem b) { return string.Compare(a.Text, b.Text, StringComparison.CurrentCulture); });
			this.Invalidate();
		}

		/// <summary>
		/// Fits the scroll bar to the items, scrolls to the top and repaints.
		/// </summary>
		/// <param name="levent">Layout event.</param>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			try
			{
				int rows = this._VisibleRows();
				this._scrollBar.Visible = this._items.Count > rows;
				this._scrollBar.LargeChange = rows;
				this._scrollBar.Maximum = Math.Max(0, this._items.Count - 1);
				// a new listing starts at its top
				this._scrollBar.Value = 0;
				base.OnLayout(levent);
				this.Invalidate();
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "OnLayout", ex);
			}
		}

		/// <summary>
		/// Paints the headers, the visible rows and the number of items.
		/// </summary>
		/// <param name="pe">Paint event.</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			try
			{
				Graphics g = pe.Graphics;
				int width = this.ClientSize.Width - (this._scrollBar.Visible ? this._scrollBar.Width : 0);
				int x = 0;
				if (this._view == View.Details)
				{
					foreach (ColumnHeader column in this._columns)
					{
						Rectangle cell = new Rectangle(x, 0, column.Width, ListView.RowHeight);
						g.FillRectangle(SystemBrushes.Control, cell);
						g.DrawRectangle(SystemPens.ControlDark, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
						TextRenderer.DrawText(g, column.Text, this.Font, cell, this.ForeColor, ListView._Flags(column.TextAlign));
						x += column.Width;
					}
				}

				int y = this._HeaderHeight();
				for (int i = this._scrollBar.Value; i < this._items.Count && i < this._scrollBar.Value + this._VisibleRows(); ++i)
				{
					ListViewItem item = this._items[i];
					Color color = item.Enabled ? this.ForeColor : SystemColors.GrayText;
					if (this._showSelection && item == this._selectedItem)
					{
						g.FillRectangle(SystemBrushes.Highlight, 0, y, width, ListView.RowHeight);
						color = SystemColors.HighlightText;
					}
					if (this._smallImageList != null && item.ImageIndex >= 0 && item.ImageIndex < this._smallImageList.Images.Count)
					{
						this._smallImageList.Draw(g, 2, y + (ListView.RowHeight - this._smallImageList.ImageSize.Height) / 2, item.ImageIndex);
					}
					int nameWidth = (this._view == View.Details && this._columns.Count > 0) ? this._columns[0].Width : width;
					TextRenderer.DrawText(g, item.Text, this.Font, new Rectangle(22, y, nameWidth - 22, ListView.RowHeight), color, ListView._Flags(HorizontalAlignment.Left));
					if (this._view == View.Details && this._columns.Count > 1 && item.SubItems.Count > 0)
					{
						Rectangle cell = new Rectangle(nameWidth, y, this._columns[1].Width, ListView.RowHeight);
						TextRenderer.DrawText(g, item.SubItems[0], this.Font, cell, color, ListView._Flags(this._columns[1].TextAlign));
					}
					y += ListView.RowHeight;
				}

				if (this._showNumberOfItems)
				{
					Rectangle footer = new Rectangle(0, this.ClientSize.Height - ListView.RowHeight, width - 4, ListView.RowHeight);
					TextRenderer.DrawText(g, this._items.Count.ToString(), this.Font, footer, SystemColors.GrayText, ListView._Flags(HorizontalAlignment.Right));
				}
				g.DrawRectangle(SystemPens.ControlDark, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
				base.OnPaint(pe);
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "OnPaint", ex);
			}
		}

		/// <summary>
		/// Selects the enabled item under the pointer; a left click also activates it.
		/// </summary>
		/// <param name="e">Mouse event.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			try
			{
				base.OnMouseDown(e);
				int row = (e.Y - this._HeaderHeight()) / ListView.RowHeight;
				int index = this._scrollBar.Value + row;
				if (e.Y >= this._HeaderHeight() && row < this._VisibleRows() && index < this._items.Count && this._items[index].Enabled)
				{
					this._selectedItem = this._items[index];
					this.Invalidate();
					if (e.Button == MouseButtons.Left && this.ItemActivate != null)
					{
						this.ItemActivate(this, EventArgs.Empty);
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "OnMouseDown", ex);
			}
		}

		private void _OnScroll(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		private int _HeaderHeight()
		{
			return (this._view == View.Details) ? ListView.RowHeight : 0;
		}

		private int _VisibleRows()
		{
			int footer = this._showNumberOfItems ? ListView.RowHeight : 0;
			return Math.Max(1, (this.ClientSize.Height - this._HeaderHeight() - footer) / ListView.RowHeight);
		}

		private static TextFormatFlags _Flags(HorizontalAlignment align)
		{
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
			if (align == HorizontalAlignment.Right)
			{
				return flags | TextFormatFlags.Right;
			}
			return (align == HorizontalAlignment.Center) ? (flags | TextFormatFlags.HorizontalCenter) : flags;
		}
	}
}
