using System.Collections.Generic;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// The columns of the pendant list.
	/// </summary>
	public class ColumnHeaderCollection : List<ColumnHeader>
	{
		/// <summary>
		/// Adds a column.
		/// </summary>
		/// <param name="text">Heading.</param>
		/// <param name="width">Width.</param>
		/// <param name="align">Alignment.</param>
		public void Add(string text, int width, HorizontalAlignment align)
		{
			ColumnHeader column = new ColumnHeader();
			column.Text = text;
			column.Width = width;
			column.TextAlign = align;
			this.Add(column);
		}
	}
}
