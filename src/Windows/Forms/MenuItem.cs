using System.Drawing;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// A pendant menu item, which may show an image instead of its text.
	/// </summary>
	public class MenuItem : System.Windows.Forms.MenuItem
	{
		private Image _image = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="MenuItem"/> class.
		/// </summary>
		public MenuItem() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MenuItem"/> class.
		/// </summary>
		/// <param name="text">Text.</param>
		public MenuItem(string text) : base(text)
		{
		}

		/// <summary>
		/// Gets or sets the image shown instead of the text.
		/// </summary>
		public Image Image
		{
			get
			{
				return this._image;
			}

			set
			{
				this._image = value;
			}
		}
	}
}
