using System.Collections.Generic;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// An item of the pendant list.
	/// </summary>
	public class ListViewItem
	{
		private string _text;
		private int _imageIndex = -1;
		private List<string> _subItems = new List<string>();
		private object _tag = null;
		private bool _enabled = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="ListViewItem"/> class.
		/// </summary>
		/// <param name="text">Text.</param>
		public ListViewItem(string text)
		{
			this._text = text;
		}

		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		public string Text
		{
			get
			{
				return this._text;
			}

			set
			{
				this._text = value;
			}
		}

		/// <summary>
		/// Gets or sets the index of the icon in the list's image list.
		/// </summary>
		public int ImageIndex
		{
			get
			{
				return this._imageIndex;
			}

			set
			{
				this._imageIndex = value;
			}
		}

		/// <summary>
		/// Gets the texts of the further columns.
		/// </summary>
		public List<string> SubItems
		{
			get
			{
				return this._subItems;
			}
		}

		/// <summary>
		/// Gets or sets the data of the item.
		/// </summary>
		public object Tag
		{
			get
			{
				return this._tag;
			}

			set
			{
				this._tag = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the item can be chosen; a disabled one is drawn grey.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return this._enabled;
			}

			set
			{
				this._enabled = value;
			}
		}
	}
}
