namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// The menu of a pendant command bar.
	/// </summary>
	public class MainMenu : System.Windows.Forms.MainMenu
	{
	}
}
