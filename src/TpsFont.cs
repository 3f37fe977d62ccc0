using System.Drawing;

namespace DRAVEVIO.Robotics.Tps
{
	/// <summary>
	/// The pendant's fonts.
	/// </summary>
	public static class TpsFont
	{
		/// <summary>
		/// Bold, 10 point.
		/// </summary>
		public static readonly Font Font10b = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);

		/// <summary>
		/// Bold, 12 point.
		/// </summary>
		public static readonly Font Font12b = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);

		/// <summary>
		/// Regular, 14 point.
		/// </summary>
		public static readonly Font Font14 = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Regular);
	}
}
