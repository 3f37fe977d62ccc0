using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;

namespace DRAVEVIO.Robotics.Tps.Resources
{
	/// <summary>
	/// Gives the pendant's embedded strings and images.
	/// </summary>
	public class TpsResourceManager
	{
		private Assembly _assembly = typeof(TpsResourceManager).Assembly;
		private ResourceManager _strings = new ResourceManager("DRAVEVIO.Robotics.Tps.Resources.Strings", typeof(TpsResourceManager).Assembly);

		/// <summary>
		/// Gets the text of a key.
		/// </summary>
		/// <returns>The text.</returns>
		/// <param name="key">Key.</param>
		public string GetString(string key)
		{
			return this._strings.GetString(key);
		}

		/// <summary>
		/// Loads the embedded image of a file name.
		/// </summary>
		/// <returns>The image.</returns>
		/// <param name="name">File name, e.g. "usb.png".</param>
		public Image GetImage(string name)
		{
			using (Stream stream = this._assembly.GetManifestResourceStream(name))
			using (Image image = Image.FromStream(stream))
			{
				// a copy, so the image outlives its stream
				return new Bitmap(image);
			}
		}
	}
}
