namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// Called when a message box is answered.
	/// </summary>
	public delegate void MessageBoxEventHandler(object sender, MessageBoxEventArgs e);
}
