using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// The base of pendant controls.
	/// </summary>
	public class TpsControl : UserControl
	{
	}
}
