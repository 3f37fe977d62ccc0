namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// A pendant context menu.
	/// </summary>
	public class ContextMenu : System.Windows.Forms.ContextMenu
	{
	}
}
