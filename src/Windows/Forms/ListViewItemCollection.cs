using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// The items of the pendant list; a change asks the list for a new layout.
	/// </summary>
	public class ListViewItemCollection : Collection<ListViewItem>
	{
		private ListView _owner;

		/// <summary>
		/// Initializes a new instance of the <see cref="ListViewItemCollection"/> class.
		/// </summary>
		/// <param name="owner">The list showing the items.</param>
		public ListViewItemCollection(ListView owner) : base(new List<ListViewItem>())
		{
			this._owner = owner;
		}

		/// <summary>
		/// Sorts the items.
		/// </summary>
		/// <param name="comparison">The order.</param>
		internal void Sort(Comparison<ListViewItem> comparison)
		{
			((List<ListViewItem>)this.Items).Sort(comparison);
		}

		/// <summary>
		/// Adds an item and asks for a layout.
		/// </summary>
		/// <param name="index">Index.</param>
		/// <param name="item">Item.</param>
		protected override void InsertItem(int index, ListViewItem item)
		{
			base.InsertItem(index, item);
			this._owner.PerformLayout();
		}

		/// <summary>
		/// Removes all items and asks for a layout.
		/// </summary>
		protected override void ClearItems()
		{
			base.ClearItems();
			this._owner.PerformLayout();
		}
	}
}
