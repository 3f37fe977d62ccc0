/*
 * Exercises the pendant's open/save dialog through the Pendant helper, which fills a temporary
 * folder with entries, shows the dialog on a form and records the names that its OK and cancel
 * events report. Each test calls ShowMe and then drives the dialog as a user would: it presses
 * command-bar cells, clicks list rows and answers pads and message boxes. It then checks the
 * listed items, the name box, the reported name, and the files on disk through System.IO. Reported
 * paths keep the "ctrl:" prefix that Pendant puts on the initial directory.
 */
using System.IO;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Controls;
using DRAVEVIO.Robotics.Tps.Windows.Forms;
using Xunit;
using Modes = DRAVEVIO.Robotics.Tps.Controls.TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogModes;

namespace Tests
{
	public class OpenSaveDialogTests
	{
		[Fact]
		public void OpenAFile()
		{
			// "d.txt" is expected to be left out because the first filter keeps only *.mod and
			// *.sys, and the dot-named folder ".h" is expected to be left out as well.
			using (Pendant p = new Pendant(Modes.OpenFileMode, "b/", "a/in.mod", ".h/", "z.mod", "c.sys", "d.txt", "p.b.mod"))
			{
				p.Dialog.ShowMe(p.Screen);
				Assert.Equal(new[] { "a", "b", "c.sys", "p.b.mod", "z.mod" }, p.Items);
				// Row 3 is "p.b.mod", and its type text uses only the last extension, ".mod".
				Assert.Equal(".mod File", p.List.Items[3].SubItems[0]);
				Assert.Equal(4, p.List.Items[3].ImageIndex);
				// Cell 3 is OK; it stays disabled until a file row is selected.
				Assert.False(p.Bar(3).Enabled);
				p.Click("a");
				Assert.Equal(new[] { "in.mod" }, p.Items);
				p.Click("in.mod");
				Assert.True(p.Bar(3).Enabled);
				p.Press(p.Bar(3));
				// The reported name is the prefixed initial directory plus the relative path
				// "a/in.mod".
				Assert.Equal("ctrl:" + p.Dir + "a/in.mod", p.OkName);
				Assert.Equal(DialogResult.OK, p.Dialog.Result);
				Assert.Null(p.Dialog.Parent);
			}
		}

		[Fact]
		public void SaveAFile()
		{
			using (Pendant p = new Pendant(Modes.SaveFileMode))
			{
				p.Dialog.DefaultExt = ".mod";
				p.Dialog.AddExtension = true;
				p.Dialog.ShowMe(p.Screen);
				// Setting a full path fills the name box with only its last segment, "old".
				p.Dialog.FileName = "/HOME/prog/old";
				Assert.Equal("old", p.NameBox.Text);
				p.Press(p.Bar(2));
				Assert.Equal("old", p.Open<AlphaPad>().SelectedText);
				p.Pad("main");
				Assert.Equal("main", p.NameBox.Text);
				p.Press(p.Bar(3));
				// AddExtension with DefaultExt turns "main" into "main.mod".
				Assert.Equal("ctrl:" + p.Dir + "main.mod", p.OkName);
				Assert.Equal(DialogResult.OK, p.Dialog.Result);
				Assert.Null(p.Dialog.Parent);
				// "MAIN.Mod" already ends in the default extension apart from case, so no second
				// ".mod" is added.
				p.Dialog.FileName = "MAIN.Mod";
				p.Press(p.Bar(3));
				Assert.Equal("ctrl:" + p.Dir + "MAIN.Mod", p.OkName);
			}
		}

		[Theory]
		[InlineData(" ")]
		[InlineData(".x")]
		[InlineData("x.")]
		[InlineData("a\\b")]
		[InlineData("a/b")]
		public void BadNameShowsErrorAndChangesNothing(string name)
		{
			using (Pendant p = new Pendant(Modes.SaveFileMode))
			{
				p.Dialog.ShowMe(p.Screen);
				p.Dialog.FileName = "keep";
				p.Press(p.Bar(2));
				p.Pad(name);
				Assert.Equal("The name is not valid.", p.Box("OK"));
				Assert.Equal("keep", p.NameBox.Text);
			}
		}

		[Fact]
		public void SelectAFolder()
		{
			using (Pendant p = new Pendant(Modes.OpenDirectoryMode, "f/", "a.mod"))
			{
				p.Dialog.ShowMe(p.Screen);
				// In directory mode only folders are listed, and the name box shows the current
				// folder; OK reports the folder itself.
				Assert.Equal(new[] { "f" }, p.Items);
				Assert.Equal(p.Dir, p.NameBox.Text);
				p.Press(p.Bar(3));
				Assert.Equal("ctrl:" + p.Dir, p.OkName);
			}
		}

		[Fact]
		public void Cancel()
		{
			using (Pendant p = new Pendant(Modes.OpenFileMode))
			{
				p.Dialog.ShowMe(p.Screen);
				// Cell 4 is cancel, and the cancel event reports an empty name.
				p.Press(p.Bar(4));
				Assert.Equal(string.Empty, p.CancelName);
				Assert.Equal(DialogResult.Cancel, p.Dialog.Result);
				Assert.Null(p.Dialog.Parent);
			}
		}

		[Fact]
		public void Filter()
		{
			using (Pendant p = new Pendant(Modes.OpenFileMode, "a.mod", "b.txt", "c.SYS"))
			{
				p.Dialog.ShowMe(p.Screen);
				System.Windows.Forms.ComboBox combo = (System.Windows.Forms.ComboBox)p.Dialog.Controls["OpenSaveDlgCbox"];
				Assert.Equal(new[] { "Modules", "All files" }, new[] { combo.Items[0].ToString(), combo.Items[1].ToString() });
				Assert.Equal(new[] { "a.mod", "c.SYS" }, p.Items);
				combo.SelectedIndex = 1;
				Assert.Equal(new[] { "a.mod", "b.txt", "c.SYS" }, p.Items);
				// FilterIndex 2 selects combo entry 1, and 0 brings back the Modules list.
				p.Dialog.FilterIndex = 2;
				Assert.Equal(1, combo.SelectedIndex);
				p.Dialog.FilterIndex = 0;
				Assert.Equal(new[] { "a.mod", "c.SYS" }, p.Items);
				// A filter with an odd number of "|" parts is rejected, and the previous filter
				// and its combo entries are kept.
				Assert.ThrowsAny<System.Exception>(() => p.Dialog.Filter = "Text|*.txt|Odd");
				Assert.Equal("Modules|*.mod;*.sys|All files|*.*", p.Dialog.Filter);
				Assert.Equal(2, combo.Items.Count);
				// With UseFilter off, a fresh ShowMe lists every file whatever the filter says.
				p.Dialog.UseFilter = false;
				p.Dialog.ShowMe(p.Screen);
				Assert.Equal(new[] { "a.mod", "b.txt", "c.SYS" }, p.Items);
			}
		}

		[Fact]
		public void NewFolder()
		{
			using (Pendant p = new Pendant(Modes.SaveFileMode, "old/"))
			{
				p.Dialog.ShowMe(p.Screen);
				p.Press(p.Bar(0));
				p.Press(p.Bar(2));
				p.Pad("nf");
				// The new folder is created on disk, the list is reloaded, and the name box stays
				// empty.
				Assert.True(Directory.Exists(p.Dir + "nf"));
				Assert.Equal(new[] { "nf", "old" }, p.Items);
				Assert.Equal(string.Empty, p.NameBox.Text);
				p.Press(p.Bar(0));
				// A name containing ":" is rejected before anything is created.
				p.Pad("a:b");
				Assert.Equal("The name is not valid.", p.Box("OK"));
				p.Press(p.Bar(0));
				// "old" already exists, so FileSystem.CreateDirectory throws; the dialog shows the
				// generic failure text and leaves the list as it was.
				p.Pad("old");
				Assert.Equal("The operation failed.", p.Box("OK"));
				Assert.Equal(new[] { "nf", "old" }, p.Items);
			}
		}

		[Fact]
		public void UpAndDevices()
		{
			using (Pendant p = new Pendant(Modes.OpenFileMode, "sub/x.mod"))
			{
				p.Dialog.InitialDirectory = p.Dir + "sub/";
				p.Dialog.ShowMe(p.Screen);
				p.Press(p.Bar(1));
				Assert.Equal(new[] { "sub" }, p.Items);
				// Cell 1 moves up; the loop keeps going until GetParentDirectory reports the top
				// with an empty string.
				while (p.Dialog.GetParentDirectory(string.Empty) != string.Empty)
				{
					p.Press(p.Bar(1));
				}
				// For a Dir of "/tmp/abc/", Split gives "", "tmp", "abc" and "", so index 1 is
				// "tmp", the first folder under the root.
				Assert.Contains(p.Dir.Split('/')[1], p.Items);
				// One more step up leaves the folder tree for the device list, where OK is
				// disabled and each row's Tag holds its StorageDeviceInfo.
				p.Press(p.Bar(1));
				Assert.False(p.Bar(3).Enabled);
				foreach (DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewItem item in p.List.Items)
				{
					DRAVEVIO.Robotics.Dcl.StorageDeviceInfo device = (DRAVEVIO.Robotics.Dcl.StorageDeviceInfo)item.Tag;
					Assert.Equal(device.Enabled, item.Enabled);
					Assert.Equal(OpenSaveDialogTests.DeviceText(device.Type), item.SubItems[0]);
					Assert.Equal(OpenSaveDialogTests.DeviceIcon(device.Type, device.Enabled), item.ImageIndex);
				}
				// Clicking the "/" device enters that root again.
				p.Click("/");
				Assert.Contains(p.Dir.Split('/')[1], p.Items);
			}
		}

		[Fact]
		public void ListAndDetails()
		{
			using (Pendant p = new Pendant(Modes.OpenFileMode))
			{
				p.Dialog.ShowMe(p.Screen);
				TpsCtrlPicButtonEx list = (TpsCtrlPicButtonEx)p.Dialog.Controls["OpenSaveDlgTbBtnL"];
				TpsCtrlPicButtonEx details = (TpsCtrlPicButtonEx)p.Dialog.Controls["OpenSaveDlgTbBtnDtl"];
				System.Drawing.Image listUp = list.UpImage;
				// A pressed view button shows its down image as its up image; Details starts
				// pressed.
				Assert.Same(details.DownImage, details.UpImage);
				Pendant.Call(list, "OnClick", System.EventArgs.Empty);
				Assert.Equal(View.List, p.List.View);
				Assert.Same(list.DownImage, list.UpImage);
				Assert.NotSame(details.DownImage, details.UpImage);
				Pendant.Call(details, "OnClick", System.EventArgs.Empty);
				Assert.Equal(View.Details, p.List.View);
				// Returning to Details gives the List button back the up image it had before.
				Assert.Same(listUp, list.UpImage);
				Assert.Same(details.DownImage, details.UpImage);
			}
		}

		[Fact]
		public void Delete()
		{
			using (Pendant p = new Pendant(Modes.OpenFileMode, "full/x.mod", "a.mod"))
			{
				p.Dialog.ShowMe(p.Screen);
				// A right click selects the row for the context menu, whose entry 1 deletes and
				// entry 0 renames.
				p.Click("a.mod", MouseButtons.Right);
				p.Press(p.List.ContextMenu.MenuItems[1]);
				Assert.Equal("Delete the file a.mod?", p.Box("No"));
				Assert.True(File.Exists(p.Dir + "a.mod"));
				p.Press(p.List.ContextMenu.MenuItems[1]);
				p.Box("Yes");
				Assert.False(File.Exists(p.Dir + "a.mod"));
				Assert.Equal(new[] { "full" }, p.Items);
				// Nothing is selected after the delete, so no confirmation box opens.
				p.Press(p.List.ContextMenu.MenuItems[1]);
				Assert.DoesNotContain(p.Screen.OwnedForms, f => f.Visible);
				p.Click("full", MouseButtons.Right);
				Assert.Equal(new[] { "full" }, p.Items);
				p.Press(p.List.ContextMenu.MenuItems[1]);
				// "full" still holds x.mod and is removed without recursion, so the removal fails
				// and the folder stays.
				Assert.Equal("Delete the folder full?", p.Box("Yes"));
				Assert.Equal("The operation failed.", p.Box("OK"));
				Assert.True(Directory.Exists(p.Dir + "full"));
			}
		}

		[Fact]
		public void Rename()
		{
			using (Pendant p = new Pendant(Modes.OpenFileMode, "a.mod", "b.mod"))
			{
				p.Dialog.ShowMe(p.Screen);
				p.Click("a.mod", MouseButtons.Right);
				p.Press(p.List.ContextMenu.MenuItems[0]);
				// The rename pad opens with the old name; after OK the file is moved on disk and
				// the list is reloaded.
				Assert.Equal("a.mod", p.Open<AlphaPad>().SelectedText);
				p.Pad("c.mod");
				Assert.True(File.Exists(p.Dir + "c.mod"));
				Assert.False(File.Exists(p.Dir + "a.mod"));
				Assert.Equal(new[] { "b.mod", "c.mod" }, p.Items);
			}
		}

		[Fact]
		public void GetParentDirectory()
		{
			using (Pendant p = new Pendant(Modes.OpenFileMode, "sub/"))
			{
				p.Dialog.InitialDirectory = p.Dir + "sub/";
				p.Dialog.ShowMe(p.Screen);
				Assert.Equal(p.Dir, p.Dialog.GetParentDirectory(string.Empty));
				p.Press(p.Bar(1));
				Assert.Equal(new[] { "sub" }, p.Items);
				// At "/" there is no parent, so GetParentDirectory returns the empty string.
				p.Dialog.InitialDirectory = "/";
				p.Dialog.ShowMe(p.Screen);
				Assert.Equal(string.Empty, p.Dialog.GetParentDirectory(string.Empty));
			}
		}

		[Fact]
		public void UnreadableFolder()
		{
			string start = System.Environment.CurrentDirectory;
			using (Pendant p = new Pendant(Modes.OpenFileMode, "cwd/x.mod", "gone/"))
			{
				try
				{
					// FileSystem starts from the process working directory, so this folder is
					// where the dialog lands when the initial directory "none/" does not exist.
					System.Environment.CurrentDirectory = p.Dir + "cwd";
					TpsCtrlOpenSaveDialog dialog = new TpsCtrlOpenSaveDialog(Modes.OpenFileMode);
					dialog.Filter = "Modules|*.mod";
					dialog.InitialDirectory = p.Dir + "none/";
					dialog.ShowMe(p.Screen);
					Assert.Same(p.Screen, dialog.Parent);
					Assert.Equal("x.mod", ((DRAVEVIO.Robotics.Tps.Windows.Forms.ListView)dialog.Controls["OpenSaveDlgLV"]).Items[0].Text);

					System.Environment.CurrentDirectory = p.Dir + "gone";
					dialog = new TpsCtrlOpenSaveDialog(Modes.OpenFileMode);
					dialog.CancelClick += (s, e) => p.CancelName = e.FileName;
					// Deleting the working directory leaves no readable folder, so ShowMe shows an
					// error, stays off the screen and reports a cancel with an empty name.
					Directory.Delete(p.Dir + "gone");
					dialog.InitialDirectory = p.Dir + "none/";
					dialog.ShowMe(p.Screen);
					Assert.Null(dialog.Parent);
					Assert.StartsWith("Could not read the folder ", p.Box("OK"));
					Assert.Equal(string.Empty, p.CancelName);
					Assert.Equal(DialogResult.Cancel, dialog.Result);
				}
				finally
				{
					// Restores the working directory so that the temporary folder is no longer in
					// use when Pendant deletes it.
					System.Environment.CurrentDirectory = start;
				}
			}
		}

		/// <summary>
		/// Gives the expected row text for each device type; both local kinds read "Hard drive".
		/// </summary>
		private static string DeviceText(DRAVEVIO.Robotics.Dcl.StorageDeviceType type)
		{
			switch (type)
			{
				case DRAVEVIO.Robotics.Dcl.StorageDeviceType.CdDvdDisc: return "Removable drive";
				case DRAVEVIO.Robotics.Dcl.StorageDeviceType.Local: return "Hard drive";
				case DRAVEVIO.Robotics.Dcl.StorageDeviceType.NetworkDomainStorage: return "Hard drive";
				case DRAVEVIO.Robotics.Dcl.StorageDeviceType.Network: return "Network drive";
				default: return "Unknown device";
			}
		}

		/// <summary>
		/// Indexes by the enum's value, CdDvdDisc 0 to Unknown 4: Network gives 11 when enabled and
		/// 14 when not, and Unknown gives 15 either way.
		/// </summary>
		private static int DeviceIcon(DRAVEVIO.Robotics.Dcl.StorageDeviceType type, bool enabled)
		{
			int[] icons = enabled ? new[] { 9, 10, 10, 11, 15 } : new[] { 12, 13, 13, 14, 15 };
			return icons[(int)type];
		}
	}
}
