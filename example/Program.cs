using System;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Controls;

namespace ExampleHost
{
	/// <summary>
	/// A pendant application's part: shows the open / save / select folder dialog on a pendant-sized
	/// form and prints the chosen name. Arguments: open | save | folder, then an optional folder.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Starts the host.
		/// </summary>
		/// <param name="args">Mode, then the initial folder.</param>
		[STAThread]
		public static void Main(string[] args)
		{
			TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogModes mode = TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogModes.OpenFileMode;
			if (args.Length > 0 && args[0] == "save")
			{
				mode = TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogModes.SaveFileMode;
			}
			else if (args.Length > 0 && args[0] == "folder")
			{
				mode = TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogModes.OpenDirectoryMode;
			}

			Form form = new Form();
			form.ClientSize = new Size(640, 390);
			form.Text = "Pendant";
			TpsCtrlOpenSaveDialog dialog = new TpsCtrlOpenSaveDialog(mode);
			dialog.Filter = "Modules (*.mod;*.sys)|*.mod;*.sys|All files (*.*)|*.*";
			dialog.DefaultExt = "mod";
			dialog.AddExtension = true;
			if (args.Length > 1)
			{
				dialog.InitialDirectory = args[1];
			}
			dialog.OkClick += delegate(object sender, TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogEventArgs e)
			{
				Console.WriteLine(e.FileName);
				form.Close();
			};
			dialog.CancelClick += delegate(object sender, TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogEventArgs e)
			{
				Console.WriteLine("Cancelled");
				form.Close();
			};
			form.Load += delegate
			{
				dialog.ShowMe(form);
			};
			Application.Run(form);
		}
	}
}
