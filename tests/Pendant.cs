using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Controls;
using DRAVEVIO.Robotics.Tps.Windows.Forms;

namespace Tests
{
	/// <summary>
	/// A pendant screen with the dialog on it, in a temporary folder, driven as its application and user do.
	/// </summary>
	internal sealed class Pendant : IDisposable
	{
		public readonly Form Screen = new Form();
		public readonly TpsCtrlOpenSaveDialog Dialog;
		public readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + "/";
		public string OkName = null;
		public string CancelName = null;

		/// <param name="entries">Files and, ending with "/", folders to make in the temporary folder.</param>
		public Pendant(TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogModes mode, params string[] entries)
		{
			Directory.CreateDirectory(this.Dir);
			foreach (string entry in entries)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(this.Dir + entry));
				if (!entry.EndsWith("/"))
				{
					File.WriteAllText(this.Dir + entry, entry);
				}
			}
			this.Screen.ClientSize = new System.Drawing.Size(640, 390);
			this.Screen.Show();
			this.Dialog = new TpsCtrlOpenSaveDialog(mode);
			this.Dialog.Filter = "Modules|*.mod;*.sys|All files|*.*";
			this.Dialog.InitialDirectory = "ctrl:" + this.Dir;
			this.Dialog.OkClick += (s, e) => this.OkName = e.FileName;
			this.Dialog.CancelClick += (s, e) => this.CancelName = e.FileName;
		}

		public DRAVEVIO.Robotics.Tps.Windows.Forms.ListView List
		{
			get { return (DRAVEVIO.Robotics.Tps.Windows.Forms.ListView)this.Dialog.Controls["OpenSaveDlgLV"]; }
		}

		public string[] Items
		{
			get { return this.List.Items.Select(i => i.Text).ToArray(); }
		}

		public System.Windows.Forms.TextBox NameBox
		{
			get { return this.Dialog.Controls.OfType<System.Windows.Forms.TextBox>().Single(); }
		}

		public System.Windows.Forms.MenuItem Bar(int cell)
		{
			return ((CommandBar)this.Dialog.Controls["OpenSaveDlgCmdBar"]).Menu.MenuItems[cell];
		}

		/// <summary>Clicks a menu item, as only an enabled one can be.</summary>
		public void Press(System.Windows.Forms.MenuItem item)
		{
			Xunit.Assert.True(item.Enabled);
			item.PerformClick();
		}

		/// <summary>Presses a mouse button on the list's row of an item.</summary>
		public void Click(string item, MouseButtons button = MouseButtons.Left)
		{
			int row = this.List.Items.IndexOf(this.List.Items.First(i => i.Text == item));
			int y = (this.List.View == View.Details ? 22 : 0) + row * 22 + 11;
			Pendant.Call(this.List, "OnMouseDown", new MouseEventArgs(button, 1, 40, y, 0));
		}

		/// <summary>Types into the open pad and presses one of its buttons.</summary>
		public void Pad(string text, string button = "OK")
		{
			AlphaPad pad = this.Open<AlphaPad>();
			pad.SelectedText = text;
			Pendant.Press(pad, button);
		}

		/// <summary>Answers the open message box; returns its text.</summary>
		public string Box(string button)
		{
			GTPUMessageBox box = this.Open<GTPUMessageBox>();
			string text = box.Controls.OfType<Label>().Single().Text;
			Pendant.Press(box, button);
			return text;
		}

		public T Open<T>() where T : Form
		{
			return this.Screen.OwnedForms.OfType<T>().Single(f => f.Visible);
		}

		public static void Call(Control control, string method, EventArgs e)
		{
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
		}

		private static void Press(Form form, string button)
		{
			form.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
		}

		public void Dispose()
		{
			this.Screen.Dispose();
			Directory.Delete(this.Dir, true);
		}
	}
}
