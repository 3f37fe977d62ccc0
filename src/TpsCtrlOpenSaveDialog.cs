using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Dcl;
using DRAVEVIO.Robotics.Tps.Resources;
using DRAVEVIO.Robotics.Tps;
using DRAVEVIO.Robotics.Tps.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Controls
{
	/// <summary>
	/// Dialog with functionality like OpenFileDialog or SaveFileDialog.
	/// </summary>
	public class TpsCtrlOpenSaveDialog : TpsControl
	{
		private Dcl.Controller _dclController = null;
		private Dcl.FileSystem _dclFileSystem = null;
		private CommandBar _cmdBar = null;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.ListView _listView = null;
		private ImageList _imageList = null;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.ComboBox _comboFilter = null;
		private TpsCtrlPicButtonEx _cmdList = null;
		private TpsCtrlPicButtonEx _cmdDetails = null;
		private System.Windows.Forms.TextBox _textBox = null; 
		private AlphaPad _alphapad =null;
		private DRAVEVIO.Robotics.Tps.Windows.Forms.ContextMenu _cntxMenu = null;
        private SolidBrush _brush = new SolidBrush(Color.Black);
        private int _yBias = 0;
        private int _xBias = 0;
        private TpsResourceManager _tpsRM = new TpsResourceManager();
        private Image _cmdListUpImage = null;
        private Image _cmdDetailsUpImage = null;

        private DialogResult _result = DialogResult.Cancel;
		private Rectangle _pathRect;
		private DclFileInfo _selDclFileInfo = null;
		private ArrayList _curFilter = new ArrayList();
		private string _fileName = null;
		private TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogModes _mode = TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogModes.OpenFileMode;
		private Color _textColor = Color.Black;
		private Color _borderColor = Color.Black;
		private int _borderWidth = 1;
		private string _filter = null;
		private string _extension = null;
		private bool _addExtension = false;
		private AlphapadTextTargets _textTarget = AlphapadTextTargets.Unknown;
		private bool _useFilter = true;
		private int _filterIndex = -1;
		private string _initialDir = string.Empty;
		private string _title = string.Empty;
		private ImageAttributes _imageAttributes = null;

		/// <summary>
		/// OK clicked event
		/// </summary>
		public event TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogEventHandler OkClick = null;
		/// <summary>
		/// Cansel clicked event
		/// </summary>
		public event TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogEventHandler CancelClick = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="TpsCtrlOpenSaveDialog"/> class.
		/// </summary>
		/// <param name="mode">Mode.</param>
		public TpsCtrlOpenSaveDialog(TpsCtrlOpenSaveDialogModes mode) : base()
		{
			try
			{
				this._dclController = new Dcl.Controller();
				this._dclFileSystem = new Dcl.FileSystem();

				InitializeComponent();

				this._mode = mode;
				this._useFilter = !(this._mode == TpsCtrlOpenSaveDialogModes.OpenDirectoryMode);

				// create all controls
				this._imageAttributes = new ImageAttributes();
				// Magenta pixels in the heading image are drawn as transparent.
				this._imageAttributes.SetColorKey(Color.Magenta, Color.Magenta);

				this._LoadImages();
				this._CreateAndPosCmdBar();
				this._CreateAndPosListview();
				this._CreateContextMenu();
				this._CreateToolBarAndFilterCombo();
				this._CreateTextBox();

				// file name entry is only available in save mode
				this._cmdBar.Menu.MenuItems[2].Enabled = (this._mode == TpsCtrlOpenSaveDialogModes.SaveFileMode);
				// Passing the details button as sender starts the list in details view with the
				// matching button image.
				this._OnChangeViewOfListview(this._cmdDetails, null);

				this.Name = "OpenSaveDlg";
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "TpsCtrlOpenSaveDialog", ex);
			}
		}
			
		#region Public properties

		/// <summary>
		/// Gets or sets title.
		/// </summary>
		/// <value>Title.</value>
		public string Title
		{
			get
			{
				return this._title;
			}

			set
			{
				this._title = value;
			}
		}

		/// <summary>
		/// Gets or sets initial directory.
		/// </summary>
		/// <value>Initial directory.</value>
		public string InitialDirectory
		{
			get
			{
				return this._initialDir;
			}

			set
			{
				try
				{
					this._initialDir = value;
					// Strips the "ctrl:" prefix so the path matches the file system's own form,
					// e.g. "ctrl:/HOME/" becomes "/HOME/". Paths starting with "/USB" are kept as
					// given.
					if (!this._initialDir.StartsWith("/USB") && this._initialDir.StartsWith("ctrl:"))
					{
						// remove the "ctrl:" part of the named
						this._initialDir = this._initialDir.Remove(0, 5);
					}
				}
				catch (Exception ex)
				{
					ExceptionHelp.GenerateException(this, "InitialDirectory", ex);
				}
			}
		}

		/// <summary>
		/// Gets the dialog result.
		/// </summary>
		/// <value>Result.</value>
		public DialogResult Result
		{
			get
			{
				return this._result;
			}
		}

		/// <summary>
		/// Gets or sets file name.
		/// </summary>
		/// <value>File name.</value>
		public string FileName 
		{
			get 
			{ 
				return this._fileName; 
			}

			set 
			{ 
				try
				{
					this._fileName = value;
                    // Keeps only the last path segment for the textbox, e.g. "/HOME/prog/main.mod"
                    // shows "main.mod". A null value throws here and is passed to the exception
                    // helper.
                    string[] parts = this._fileName.Split('/');
					// get just the file name with no path
					this._textBox.Text = parts[parts.Length - 1];
				}
				catch (Exception ex)
				{
					ExceptionHelp.GenerateException(this, "FileName", ex);
				}
			}
		}

		/// <summary>
		/// Gets or sets add extension.
		/// </summary>
		/// <value>If true then a dialog will add the extension if it doesn't exist.</value>
		public bool AddExtension 
		{
			get 
			{ 
				return this._addExtension;
			}
			
			set 
			{ 
				this._addExtension = value;
			}
		}

		/// <summary>
		/// Gets or sets default ext.
		/// </summary>
		/// <value>Default extension.</value>
		public string DefaultExt 
		{
			get 
			{ 
				return this._extension; 
			}
			
			set 
			{ 
				try
				{
					this._extension = value;
					// Every dot becomes a space before trimming, so ".mod" becomes "mod". The OK
					// handler adds one leading dot back.
					this._extension = this._extension.Replace('.',' ').Trim();
				}
				catch (Exception ex)
				{
					ExceptionHelp.GenerateException(this, "DefaultExt", ex);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets dialog filter.
		/// </summary>
		/// <value>Filter.</value>
		public string Filter 
		{
			get 
			{ 
				return this._filter; 
			}
			
			set 
			{ 
				try
				{
					// Validates the filter before storing it, so a malformed filter never replaces
					// the stored one. Filling the combo selects an item, which raises the
					// filter-changed handler and relists the current directory.
					_ValidateFilterAndFillCombo(value);
					this._filter = value;
				}
				catch (Exception ex)
				{
					ExceptionHelp.GenerateException(this, "Filter", ex);
				}
			}
		}

		/// <summary>
		/// Gets or sets use filter.
		/// </summary>
		/// <value>If true the dialog will filter the file list by filter.</value>
		public bool UseFilter 
		{
			get 
			{ 
				return this._useFilter;
			}
			
			set 
			{ 
				this._useFilter = value;
			}
		}

		/// <summary>
		/// Gets or sets filter index.
		/// </summary>
		/// <value>The seleted filter index.</value>
		public int FilterIndex 
		{
			get 
			{ 
				return this._filterIndex; 
			}
			
			set 
			{ 
				try
				{
					// check the filter index
					if (value >= 0 && value < this._comboFilter.Items.Count)
					{
						this._filterIndex = value;
					}
					else
					{
						this._filterIndex = this._comboFilter.SelectedIndex;
					}

					this._comboFilter.SelectedIndex = this._filterIndex;
				}
				catch (Exception ex)
				{
					ExceptionHelp.GenerateException(this, "FilterIndex", ex);
				}
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Launches alphapad.
		/// </summary>
		/// <param name="defaultText">Default text param.</param>
		/// <param name="alphaPadCaption">Alphapad caption.</param>
		private void _launchAlphapad(string defaultText, string alphaPadCaption)
		{
			try
			{
				// Only one alphapad is open at a time. A second request while one is showing is
				// ignored, and the open pad keeps its text target.
				if (this._alphapad == null)
				{
					this._alphapad = new AlphaPad();
					this._alphapad.Tag = this._textTarget;

					this._alphapad.SelectedText = defaultText;
					if (alphaPadCaption.Trim() != string.Empty)
					{
						this._alphapad.Text = alphaPadCaption;
					}
					this._alphapad.Closed += new EventHandler(_alphapad_Closed);
					this._alphapad.ShowMe(this);
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_launchAlphapad", ex);
			}
		}

		/// <summary>
		/// Gets the parent directory.
		/// </summary>
		/// <returns>Parent directory.</returns>
		/// <param name="childDir">Child dir.</param>
		public string GetParentDirectory(string childDir)
		{
			string parentDir = string.Empty;

			try
			{
				string oldCurrDir = this._dclFileSystem.CurrentDirectory;
				this._dclFileSystem.MoveUp();
				if (oldCurrDir == this._dclFileSystem.CurrentDirectory)
				{
					parentDir = string.Empty;
				}
				else
				{
					parentDir = this._dclFileSystem.CurrentDirectory;
				}

				this._dclFileSystem.CurrentDirectory = oldCurrDir;
			}
			catch (GeneralException dclException)
			{
				ExceptionHelp.ReThrowException(this, "GetParentDirectory", dclException);
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "GetParentDirectory", ex);
			}

			return parentDir;
		}

		/// <summary>
		/// Shows the dialog.
		/// </summary>
		/// <param name="newParent">New parent.</param>
		public void ShowMe(Control newParent)
		{
			try
			{
				int traverseError = 0;
				string oldCurrDir = this._dclFileSystem.CurrentDirectory;

				if (this._initialDir != string.Empty)
				{
					// try to traverse topdown the initial directory
					traverseError = this._TraverseDirectory(this._initialDir);
				}
				else
				{
					// try to traverse down the current directory
					traverseError = this._TraverseDirectory(oldCurrDir);
				}

				if (traverseError != 0)
				{
					// error, try to traverse up from the current dir
					traverseError = this._TraverseDirectory(oldCurrDir);
				}

				if (traverseError != 0)
				{
					// fatal error
					GTPUMessageBox.Show(newParent, new MessageBoxEventHandler(this._onMajorFault), this._tpsRM.GetString("COMMON_TXT_FDLERRREADDIR") + oldCurrDir);
				}
				else
				{
					// show the open save dialog
					newParent.Controls.Add(this);
					this.BringToFront();
				}
			}
			catch (GeneralException dclException)
			{
				ExceptionHelp.ReThrowException(this, "ShowMe", dclException);
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "ShowMe", ex);
			}
		}

		/// <summary>
		/// Traverses the directory.
		/// </summary>
		/// <returns>Error code.</returns>
		/// <param name="source">Source.</param>
		private int _TraverseDirectory(string source)
		{
			DRAVEVIO.Robotics.Tps.Windows.Forms.ListView tmpList = null;
			int retVal = 0;

			try
			{
				this._dclFileSystem.CurrentDirectory = source;

				DclFileInfo[] dclInfo = null;
				this._dclFileSystem.GetFiles(string.Empty, out dclInfo);

				if (dclInfo != null)
				{
					// clear the listview
					this._listView.Items.Clear();
					this._listView.SuspendLayout();

					// copy all items into a temporary list
					tmpList = new DRAVEVIO.Robotics.Tps.Windows.Forms.ListView();
					for (int i = 0; i < this._listView.Items.Count; ++i)
					{
						tmpList.Items.Add(this._listView.Items[i]);
					}

					// Folders go straight into the listview, and files that pass the filter go
					// into the temporary list. Each group is sorted on its own, and files are
					// appended after folders, so folders always come first. Names starting with
					// "." are hidden.
					for (int i = 0; i < dclInfo.Length; ++i)
					{
						if (dclInfo[i] != null)
						{
							if (dclInfo[i].Type == FileType.Directory && (!dclInfo[i].Name.StartsWith(".")))
							{
								DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewItem newItem = new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewItem(dclInfo[i].Name);
								newItem.ImageIndex = 0;
								newItem.SubItems.Add(this._tpsRM.GetString("COMMON_TXT_FDLGFOLDERTYPE"));
								newItem.Tag = dclInfo[i];
								this._listView.Items.Add(newItem);
							}
							else if (dclInfo[i].Type == FileType.File && this._isFileTypeOfFilterType(dclInfo[i].Name))
							{
								DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewItem newItem = new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewItem(dclInfo[i].Name);
								string tmpExt = null;
								// The extension starts at the last dot, e.g. "a.b.mod" gives
								// ".mod".
								int index = dclInfo[i].Name.LastIndexOf('.');
								if (index == -1)
									tmpExt = "";
								else
									tmpExt = dclInfo[i].Name.Substring(index);
								newItem.ImageIndex = this._getImageIndex(tmpExt);
								newItem.SubItems.Add(tmpExt + " File");
								newItem.Tag = dclInfo[i];
								tmpList.Items.Add(newItem);
							}
						}
					}

					// sort the lists 
					this._listView.Sort();
					tmpList.Sort();

					// transport the sorted items into the original listview
					for (int i = 0; i < tmpList.Items.Count; ++i)
					{
						this._listView.Items.Add(tmpList.Items[i]);
					}

					this._listView.ResumeLayout();
				}
				else
				{
					// error root reached
					retVal = -1;
				}

				// write the path
				this._drawCurrentPath(source);

				// in open file mode the ok menu item waits for a selected file
				if (this._mode == TpsCtrlOpenSaveDialogModes.OpenFileMode)
				{
					this._textBox.Text = string.Empty;
					this._cmdBar.Menu.MenuItems[3].Enabled = false;
				}
				else
				{
					this._cmdBar.Menu.MenuItems[3].Enabled = true;
				}
				this._cmdBar.Invalidate();
			}
			catch (GeneralException dclException)
			{
				ExceptionHelp.ReThrowException(this, "_TraverseDirectory", dclException);
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_TraverseDirectory", ex);
			}
			finally
			{
				// The temporary list is disposed in every case, but the items moved from it are
				// already added to the listview.
				if (tmpList != null)
					tmpList.Dispose();
				tmpList = null;
			}

			return retVal;
		}

		/// <summary>
		/// Lists the devices.
		/// </summary>
		private void _listDevices()
		{
			try
			{
				List<StorageDeviceInfo> vecDeviceInfo = this._dclController.GetStorageDevices();
				if (vecDeviceInfo.Count > 0)
				{
					this._listView.SuspendLayout();
					this._listView.Items.Clear();
					foreach (StorageDeviceInfo devInfo in vecDeviceInfo)
					{
						DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewItem newItem = new DRAVEVIO.Robotics.Tps.Windows.Forms.ListViewItem(devInfo.Name);
						newItem.ImageIndex = this._getDeviceImageIndex(devInfo);
						newItem.SubItems.Add(this._getDeviceText(devInfo));
						newItem.Tag = devInfo;
						// Disabled devices stay listed but cannot be chosen.
						newItem.Enabled = devInfo.Enabled;
						this._listView.Items.Add(newItem);
					}
					// sort the list
					this._listView.Sort();
					this._listView.ResumeLayout();
					this._drawCurrentPath(string.Empty);
				}
			}
			catch (GeneralException dclException)
			{
				ExceptionHelp.ReThrowException(this, "_listDevices", dclException);
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_listDevices", ex);
			}
		}

		/// <summary>
		/// Gets the device text.
		/// </summary>
		/// <returns>The device text.</returns>
		/// <param name="devInfo">Device info.</param>
		private string _getDeviceText(StorageDeviceInfo devInfo)
		{
			string retVal = string.Empty;

			try
			{
                switch (devInfo.Type)
                {
                    case StorageDeviceType.CdDvdDisc:
                        retVal = this._tpsRM.GetString("COMMON_TXT_REMOVABLE");
                        break;

                    case StorageDeviceType.Local:
                    case StorageDeviceType.NetworkDomainStorage:
                        retVal = this._tpsRM.GetString("COMMON_TXT_HARDDRIVE");
                        break;

                    case StorageDeviceType.Network:
                        retVal = this._tpsRM.GetString("COMMON_TXT_NETWORKDRIVE");
                        break;

                    default:
                        retVal = this._tpsRM.GetString("COMMON_TXT_DEVUNKNOWN");
                        break;
                }
			}
			catch (GeneralException dclException)
			{
				ExceptionHelp.ReThrowException(this, "_getDeviceText", dclException);
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_getDeviceText", ex);
			}
		
			return retVal;
		}

		/// <summary>
		/// Gets the device image index.
		/// </summary>
		/// <returns>The device image index.</returns>
		/// <param name="devInfo">Device info.</param>
		private int _getDeviceImageIndex(StorageDeviceInfo devInfo)
		{
			// Indices refer to positions in the image list built in _LoadImages. Enabled and
			// disabled devices use different icons.
			int nIndex = 15;
			
			try
			{
				if (devInfo.Enabled)
				{
					switch (devInfo.Type)
					{
						case StorageDeviceType.CdDvdDisc:
							nIndex = 9;
							break;

                        case StorageDeviceType.Local:
                        case StorageDeviceType.NetworkDomainStorage:
							nIndex = 10;
							break;

						case StorageDeviceType.Network:
							nIndex = 11;
							break;
					
						default:
							nIndex = 15;
							break;
					}
				}
				else
				{
					switch (devInfo.Type)
					{
						case StorageDeviceType.CdDvdDisc:
							nIndex = 12;
							break;

                        case StorageDeviceType.Local:
                        case StorageDeviceType.NetworkDomainStorage:
							nIndex = 13;
							break;

						case StorageDeviceType.Network:
							nIndex = 14;
							break;
					
						default:
							nIndex = 15;
							break;
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_getDeviceImageIndex", ex);
			}

			return nIndex;
		}

		/// <summary>
		/// Gets the image index.
		/// </summary>
		/// <returns>The image index.</returns>
		/// <param name="extension">Extension.</param>
		private int _getImageIndex(string extension)
		{
			// Index 2 is the generic document icon. Indices 3 to 7 follow the order the extension
			// icons are loaded in.
			int nIndex = 2;

			try
			{
                switch (extension.ToUpper())
                {
                    case ".CFG":
                        nIndex = 3;
                        break;

                    case ".MOD":
                        nIndex = 4;
                        break;

                    case ".PGF":
                        nIndex = 5;
                        break;

                    case ".PRG":
                        nIndex = 6;
                        break;

                    case ".SYS":
                        nIndex = 7;
                        break;
                }
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_getImageIndex", ex);
			}

			return nIndex;
		}

		/// <summary>
		/// Checks if a filename can find in the current filter
		/// </summary>
		/// <returns>True of file type is included.</returns>
		/// <param name="fileName">File name.</param>
		private bool _isFileTypeOfFilterType(string fileName)
		{
			bool isFileTypeOfFilterType = false;
			
			try
			{
				// check the filetype
				if (this._useFilter)
				{
					foreach (string currFilter in this._curFilter)
					{
						// Turns a pattern into a suffix, e.g. "*.mod" becomes ".MOD". "*.*"
						// becomes ".", which matches every file.
						string extension = currFilter.Replace("*", " ").Trim().ToUpper();
						if (fileName.ToUpper().EndsWith(extension) || extension == ".")
						{
							isFileTypeOfFilterType = true;
							break;
						}
					}
				}
				else
				{
					// without a filter every file passes, but the directory mode lists folders only
					isFileTypeOfFilterType = (this._mode != TpsCtrlOpenSaveDialogModes.OpenDirectoryMode);
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_isFileTypeOfFilterType", ex);
			}

			return isFileTypeOfFilterType;
		}

		/// <summary>
		/// Validates the filter and fill combo as combobox requires.
		/// </summary>
		/// <param name="filter">The filter.</param>
		private void _ValidateFilterAndFillCombo(string filter)
		{
			try
			{
				string[] filters = filter.Split('|');
				// The filter must be text|pattern pairs, so an odd number of parts is rejected.
				if (filters.Length % 2 != 0)
				{
					throw new Exception(this._tpsRM.GetString("COMMON_TXT_FDLBADFORMFILTER"));
				}
				else
				{
					// clear the combofilter
					this._comboFilter.Items.Clear();

					// filter as string|*.cs;*.vb|string|*.exe|string|*.*
					for (int i = 0; i < filters.Length; ++i)
					{
						// Takes two parts per pass: the display text, then its pattern, e.g.
						// "Modules|*.mod;*.sys".
						this._comboFilter.Items.Add(new TpsCtrlOpenSaveDialog.ComboItem(filters[i], filters[++i]));
					}

					// Display first filter string
					if (this._filterIndex >= 0 && this._filterIndex < this._comboFilter.Items.Count)
					{
						this._comboFilter.SelectedIndex = this._filterIndex;
					}
					else
					{
						this._comboFilter.SelectedIndex = 0;
					}

					this._comboFilter.Enabled = this._useFilter;
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_ValidateFilterAndFillCombo", ex);
			}
		}

		/// <summary>
		/// Checks if a name could be a directory. (no check for existance)
		/// </summary>
		/// <returns>True if name is part of a new directory.</returns>
		/// <param name="name">Name.</param>
		private bool _directoryNameOk(string name)
		{
			try
			{
				if (name.Trim() == string.Empty)
				{
					// emty string
					return false;
				}

				if (name.StartsWith("."))
				{
					// . or .. is not a valid name
					return false;
				}

				if (name.EndsWith("."))
				{
					// cannot end with a dot
					return false;
				}

				// name must not contain backslashes
				if (name.IndexOf('\\') != -1)
				{
					return false;
				}

				// check for illegal chars
				Match match = Regex.Match(name, "[" + @":/\*\?<>\|" + "\"" + "]");
				if (match.Value != string.Empty)
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_directoryNameOk", ex);
			}
		
			return true;
		}

		/// <summary>
		/// Executes create directory.
		/// </summary>
		private void _exeCreateDirectory()
		{
			try
			{
				// The current directory is expected to end with "/", because the new name is
				// appended directly.
				this._dclFileSystem.CreateDirectory(this._dclFileSystem.CurrentDirectory + this._alphapad.SelectedText);
				this._TraverseDirectory(this._dclFileSystem.CurrentDirectory);
			}
			catch (GeneralException)
			{
				this._showErrorDialog();
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_exeCreateDirectory", ex);
			}
		}

		/// <summary>
		/// Executes rename file.
		/// </summary>
		private void _exeRenameFile()
		{
			try
			{
				// Paths for rename are joined with "/" between directory and name.
				this._dclFileSystem.RenameFile(this._selDclFileInfo.Path + "/" + this._selDclFileInfo.Name,
                                       this._selDclFileInfo.Path + "/" + this._alphapad.SelectedText);
				this._TraverseDirectory(this._dclFileSystem.CurrentDirectory);
			}
			catch (GeneralException)
			{
				this._showErrorDialog();
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_exeRenameFile", ex);
			}
		}

		/// <summary>
		/// Shows error dialog.
		/// </summary>
		private void _showErrorDialog()
		{
			try
			{
				GTPUMessageBox.Show(this, null, this._tpsRM.GetString("COMMON_TXT_FDLGOPERATIONERROR"), this._tpsRM.GetString("COMMON_TXT_FDLGFOLDER"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_showErrorDialog", ex);
			}
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Events when major dcl exception are cast.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="me">Event args.</param>
		private void _onMajorFault(object sender, MessageBoxEventArgs me)
		{
			try
			{
				// Close the dialog
				this._OnCancelClick(null, null);
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "_onMajorFault", ex);
			}
		}

		/// <summary>
		/// Event handler for alphapad clickdata.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event args.</param>
		private void _alphapad_Closed(object sender, EventArgs e)
		{
			try
			{
				try
				{
					if (this._alphapad.DialogResult == DialogResult.OK)
					{
						if (this._directoryNameOk(this._alphapad.SelectedText))
						{
							// depends on which textbox
							switch ((AlphapadTextTargets)this._alphapad.Tag)
							{
								case AlphapadTextTargets.FileNameTextBox:
									this._textBox.Text = this._alphapad.SelectedText;
									break;
			
								case AlphapadTextTargets.Name4CreatedDirectory:
									this._exeCreateDirectory();
									break;

								case AlphapadTextTargets.RenameFileOnRC:
									this._exeRenameFile();
									break;

								default:
									break;
							}
							this._textTarget = AlphapadTextTargets.Unknown;
						}
						else
						{
                            GTPUMessageBox.Show(this, null, 
                                            this._tpsRM.GetString("COMMON_TXT_FDLGERRFOLDER"),
                                            this._tpsRM.GetString("COMMON_TXT_FDLGFOLDER"),
                                            MessageBoxIcon.Exclamation, MessageBoxButtons.OK);
						}
					}
				}
				catch (Exception ex)
				{
					ExceptionHelp.HandleException(this, "_alphapad_Closed", ex);
				}
			}
			finally
			{
				this._alphapad.Dispose();
				this._alphapad = null;
			}
		}

		/// <summary>
		/// Event handler for command bar new folder click.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="ce">Event arguments.</param>
		private void _OnNewFolderClick(object sender, System.EventArgs ce)
		{
			try
			{
				this._textTarget = AlphapadTextTargets.Name4CreatedDirectory;
				this._launchAlphapad(string.Empty, this._tpsRM.GetString("COMMON_TXT_FDLGENTERFOLDERNAME"));
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "_OnNewFolderClick", ex);
			}
		}

		/// <summary>
		/// Event handler for command bar up click.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="ce">Event arguments.</param>
		private void _OnUpClick(object sender, System.EventArgs ce)
		{
			try
			{
				// move one level up
				if (this._dclFileSystem.MoveUp() != string.Empty)
				{
					this._TraverseDirectory(this._dclFileSystem.CurrentDirectory);
				}
				else
				{
					// list all devices
					this._listDevices();

					this._cmdBar.Menu.MenuItems[3].Enabled = false;
					this._cmdBar.Invalidate();
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "_OnUpClick", ex);
			}
		}

		/// <summary>
		/// Event handler for command bar enter name click.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="ce">Event arguments.</param>
		private void _OnEnterNameClick(object sender, System.EventArgs ce)
		{
			try
			{
				// show the alphapad
				this._textTarget = AlphapadTextTargets.FileNameTextBox;
				this._launchAlphapad(this._textBox.Text, this._tpsRM.GetString("COMMON_TXT_FDLGENTERFILENAME"));
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "_OnEnterNameClick", ex);
			}
		}

		/// <summary>
		/// Event handler for command bar OK click.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="ce">Event arguments.</param>
		private void _OnOkClick(object sender, System.EventArgs ce)
		{
			try
			{
				string fileName = this._textBox.Text;
				if (this._addExtension && this._mode == TpsCtrlOpenSaveDialogModes.SaveFileMode)
				{
					// Appends the default extension, ignoring case, only in save mode with
					// AddExtension set. For example, "prog" with DefaultExt "mod" becomes
					// "prog.mod".
					string extension = string.Format(".{0}", this._extension).ToLower();
					if (!fileName.ToLower().EndsWith(extension))
					{
						fileName += extension;
					}
				}
				if (this._mode == TpsCtrlOpenSaveDialogModes.OpenDirectoryMode)
				{
					// In directory mode the typed text is ignored and the current directory is the
					// result.
					this._fileName = this._dclFileSystem.CurrentDirectory;
				}
				else
				{
					this._fileName = this._dclFileSystem.CurrentDirectory + fileName;
				}
				this._result = DialogResult.OK;

				// we need to append ctrl: if fileName does not start with /USB
				if (!this._fileName.StartsWith("/USB") && !this._fileName.StartsWith("ctrl:"))
				{
					this._fileName = string.Format("ctrl:{0}", this._fileName);
				}
					
				// remove the controller from the parent control collection
				if (this.Parent != null)
				{
					int ctlIndex = this.Parent.Controls.IndexOf(this);
					if (ctlIndex != -1)
					{
						this.Parent.Controls.RemoveAt(ctlIndex);
					}
				}

				// fire the okClick event
				if (this.OkClick != null)
				{
					this.OkClick(this, new TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogEventArgs(this._fileName));
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "_OnOkClick", ex);
			}
		}

		/// <summary>
		/// Event handler for command bar cancel click.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="ce">Event arguments.</param>
		private void _OnCancelClick(object sender, System.EventArgs ce)
		{
			try
			{
				this._result = DialogResult.Cancel;
					
				// remove the controller from the parent control collection
				if (this.Parent != null)
				{
					int ctlIndex = this.Parent.Controls.IndexOf(this);
					if (ctlIndex != -1)
					{
						this.Parent.Controls.RemoveAt(ctlIndex);
					}
				}

				// fire the cancelClick event
				if (this.CancelClick != null)
				{
					this.CancelClick(this, new TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogEventArgs(string.Empty));
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "_OnCancelClick", ex);
			}
		}

		/// <summary>
		/// Event handler for changing the view type.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event args.</param>
		private void _OnChangeViewOfListview(object sender, EventArgs e)
		{
			try
			{
				if (sender.Equals(this._cmdList))
				{
					this._listView.View = System.Windows.Forms.View.List;
					// change the picture of selected button
					this._cmdList.UpImage = this._cmdList.DownImage;
					// change the picture of another button
					this._cmdDetails.UpImage = this._cmdDetailsUpImage;
				}
				else
				{
					this._listView.View = System.Windows.Forms.View.Details;
					// change the picture of selected button
					this._cmdList.UpImage = this._cmdListUpImage;
					// change the picture of another button
					this._cmdDetails.UpImage = this._cmdDetails.DownImage;
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "_OnChangeViewOfListview", ex);
			}
		}

		/// <summary>
		/// Event handler for combofilter changed.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event args.</param>
		private void _OnComboFilterChanged(object sender, EventArgs e)
		{
			try
			{
				this._filterIndex = _comboFilter.SelectedIndex;

				this._curFilter.Clear();

				// split the filter to get each seperate filter
				string[] filters = ((TpsCtrlOpenSaveDialog.ComboItem) this._comboFilter.SelectedItem).Tag.ToString().Split(';');
				foreach (string currFilter in filters)
				{
					this._curFilter.Add(currFilter);
				}
				this._TraverseDirectory(this._dclFileSystem.CurrentDirectory);
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "_OnComboFilterChanged", ex);
			}
		}

		/// <summary>
		/// Event hdndler for listview item click.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Eventy args.</param>
		private void _OnListviewItemClick(object sender, EventArgs e)
		{
			try
			{
				object obj = ((DRAVEVIO.Robotics.Tps.Windows.Forms.ListView) sender).SelectedItem.Tag;
				if (obj is DclFileInfo)
				{
					DclFileInfo dclInfo = (DclFileInfo)obj;
					if (dclInfo.Type == FileType.Directory)
					{
						// Directory entries are entered as Path + Name + "/", which keeps the
						// trailing slash other code appends names to.
						this._TraverseDirectory(string.Format("{0}{1}/", dclInfo.Path, dclInfo.Name));
					}
					else if (dclInfo.Type == FileType.File)
					{
						this._textBox.Text = dclInfo.Name;
						this._cmdBar.Menu.MenuItems[3].Enabled = true;
					}
					this._cmdBar.Invalidate();
				}
				else if (obj is StorageDeviceInfo)
				{
					StorageDeviceInfo devInfo = (StorageDeviceInfo)obj;
					// A device name is used directly as the directory to list.
					this._TraverseDirectory(devInfo.Name);

					// in open file mode the ok menu item waits for a selected file
					if (this._mode != TpsCtrlOpenSaveDialogModes.OpenFileMode)
					{
						this._cmdBar.Menu.MenuItems[3].Enabled = true;
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "_OnListviewItemClick", ex);
			}
		}

		/// <summary>
		/// Event handler for rename click.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event args.</param>
		private void _OnRenameClick(object sender, EventArgs e)
		{
			try
			{
				// The cast fails for device entries, and the exception helper handles that.
				this._selDclFileInfo = (DclFileInfo)this._listView.SelectedItem.Tag;
				if (this._selDclFileInfo.Type != FileType.Undefined)
				{
					this._textTarget = AlphapadTextTargets.RenameFileOnRC;
					this._launchAlphapad(this._selDclFileInfo.Name, string.Empty);
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "_OnRenameClick", ex);
			}
		}

		/// <summary>
		/// Event handler for delete click.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event args.</param>
		private void _OnDeleteClick(object sender, EventArgs e)
		{
			try
			{
				this._selDclFileInfo = (DclFileInfo)this._listView.SelectedItem.Tag;
				if (this._selDclFileInfo.Type == FileType.Directory)
				{
					GTPUMessageBox.Show(this, new MessageBoxEventHandler(this._OnDeleteAnswer), 
                                    string.Format(this._tpsRM.GetString("COMMON_TXT_FDLGDELETEDIRWARNING"), this._selDclFileInfo.Name), 
                                    this._tpsRM.GetString("COMMON_TXT_FDLGWARNINGTITLE"), 
									MessageBoxIcon.Question, MessageBoxButtons.YesNo);
				}
				else if (this._selDclFileInfo.Type == FileType.File)
				{
					GTPUMessageBox.Show(this,  new MessageBoxEventHandler(this._OnDeleteAnswer), 
                                    string.Format(this._tpsRM.GetString("COMMON_TXT_FDLGDELETEWARNING"), this._selDclFileInfo.Name), 
                                    this._tpsRM.GetString("COMMON_TXT_FDLGWARNINGTITLE"), 
									MessageBoxIcon.Question, MessageBoxButtons.YesNo);
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "_OnDeleteClick", ex);
			}
		}
	 
		/// <summary>
		/// Event handler for delete question answer.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="me">Event args.</param>
		private void _OnDeleteAnswer(object sender, MessageBoxEventArgs me)
		{
			// Deletes only on Yes. The selection is cleared whatever the answer.
			try
			{
				if (me.DialogResult == DialogResult.Yes)
				{
					try
					{
						if (this._selDclFileInfo.Type == FileType.Directory)
						{
							// Path and name are joined without a separator, so the entry's path is
							// expected to end with "/".
							this._dclFileSystem.RemoveDirectory(this._selDclFileInfo.Path + this._selDclFileInfo.Name);
						}
						else if (this._selDclFileInfo.Type == FileType.File)
						{
							this._dclFileSystem.RemoveFile(this._selDclFileInfo.Path + this._selDclFileInfo.Name);
						}
						this._TraverseDirectory(this._dclFileSystem.CurrentDirectory);
					}
					catch (GeneralException)
					{
						this._showErrorDialog();
					}
				}
				this._selDclFileInfo = null;
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "_OnDeleteAnswer", ex);
			}
		}
		#endregion

		#region Create layout methods
		/// <summary>
		/// Loads the images.
		/// </summary>
		private void _LoadImages()
		{
			try
			{
				// create the image list
				this._imageList = new ImageList();
				// The order of the Add calls sets the indices used by _getImageIndex,
				// _getDeviceImageIndex and folder items, so it must not change.
				this._imageList.ImageSize = new Size(16, 16);

				// image 0
				this._imageList.Images.Add(this._tpsRM.GetImage("TpsOpenSaveClosedFolder.png"));

				// image 1
				this._imageList.Images.Add(this._tpsRM.GetImage("TpsOpenSaveOpenFolder.png"));

				// images 2-7: document images
				this._imageList.Images.Add(this._tpsRM.GetImage("tpu-docother.png"));
				this._imageList.Images.Add(this._tpsRM.GetImage("tpu-doccfg.png"));
				this._imageList.Images.Add(this._tpsRM.GetImage("tpu-docmod.png"));
				this._imageList.Images.Add(this._tpsRM.GetImage("tpu-docpgf.png"));
				this._imageList.Images.Add(this._tpsRM.GetImage("tpu-docprg.png"));
				this._imageList.Images.Add(this._tpsRM.GetImage("tpu-docsys.png"));

				// images 8-14: storage devices
				this._imageList.Images.Add(this._tpsRM.GetImage("cd1.png"));
				this._imageList.Images.Add(this._tpsRM.GetImage("usb.png"));
				this._imageList.Images.Add(this._tpsRM.GetImage("local.png"));
				this._imageList.Images.Add(this._tpsRM.GetImage("mounted.png"));
				this._imageList.Images.Add(this._tpsRM.GetImage("cd1_disabled.png"));
				this._imageList.Images.Add(this._tpsRM.GetImage("local_disabled.png"));
				this._imageList.Images.Add(this._tpsRM.GetImage("mounted_disabled.png"));
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_LoadImages", ex);
			}
		}

		/// <summary>
		/// Creates the context menu.
		/// </summary>
		private void _CreateContextMenu()
		{
			try
			{
				this._cntxMenu = new DRAVEVIO.Robotics.Tps.Windows.Forms.ContextMenu();
				DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem mi = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();

				mi.Text = this._tpsRM.GetString("COMMON_TXT_FDLGCMDRENAME");
				mi.Click += new EventHandler(this._OnRenameClick);
				this._cntxMenu.MenuItems.Add(mi);

				mi = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
				mi.Text = this._tpsRM.GetString("COMMON_TXT_FDLGCMDDELETE");
				mi.Click += new EventHandler(this._OnDeleteClick);
				this._cntxMenu.MenuItems.Add(mi);

				this._listView.ContextMenu = this._cntxMenu;
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_CreateContextMenu", ex);
			}
		}

		/// <summary>
		/// Draws the current path.
		/// </summary>
		/// <param name="path">Path.</param>
		private void _drawCurrentPath(string path)
		{
			try
			{
				//  make local copy and delete the  ctrl: cutting
				string workPath = path;
				if (!path.StartsWith("/USB") && path.StartsWith("ctrl:"))
				{
					// remove the "ctrl:" part of the named
					workPath = path.Remove(0, 5);
				}
				Graphics gs = this.CreateGraphics();

				// fill the rectnagle to overdraw the old path string
				this._brush.Color = this.BackColor;
				gs.FillRectangle(this._brush, this._pathRect);
				
				this._brush.Color = this._textColor;
				gs.DrawString(workPath, TpsFont.Font12b, this._brush, this._pathRect.X, this._pathRect.Y);
				gs.Dispose();
				gs = null;

				// if the dialog should choose a directory then set the filename textbox
				if (this._mode == TpsCtrlOpenSaveDialogModes.OpenDirectoryMode)
				{
					this._textBox.Text = workPath;
					this._cmdBar.Menu.MenuItems[3].Enabled = true;
					this._cmdBar.Invalidate();
				}
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_drawCurrentPath", ex);
			}
		}

		/// <summary>
		/// Draws the border.
		/// </summary>
		/// <param name="pe">Pe.</param>
		private void _drawBorder(PaintEventArgs pe)
		{
			try
			{
				// clear upper horz line
				this._brush.Color = this._borderColor;
				pe.Graphics.FillRectangle(this._brush, 0, 0, this.Width, this._borderWidth);

				// clear right vert line
				pe.Graphics.FillRectangle(this._brush, (this.Width - this._borderWidth), 0, this._borderWidth, this.Height);

				// clear lower horz line
				pe.Graphics.FillRectangle(this._brush, 0, (this.Height - this._borderWidth), this.Width, this._borderWidth);

				// clear left vert line
				pe.Graphics.FillRectangle(this._brush, 0, 0, this._borderWidth, this.Height);
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_drawBorder", ex);
			}
		}

		/// <summary>
		/// Draws the heading.
		/// </summary>
		/// <param name="pe">Pe.</param>
		private void _drawHeading(PaintEventArgs pe)
		{
			try
			{
				// open directory is default
				string title = this._tpsRM.GetString("COMMON_TXT_FDLGOPENTITLE");
				Image img = this._tpsRM.GetImage("TpsOpenSaveOpenFolder24x24.png");
				if (this._title != string.Empty)
                {
                    title = this._title;
                }
                else
				{
					switch (this._mode)
					{
						case TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogModes.OpenDirectoryMode:
							title = this._tpsRM.GetString("COMMON_TXT_FDLGOPENDIRTITLE");
							break;

						case TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogModes.SaveFileMode:
							title = this._tpsRM.GetString("COMMON_TXT_FDLGSAVETITLE");
							break;

						default:
							break;
					}
				}

				SizeF strSize = pe.Graphics.MeasureString(title, TpsFont.Font12b);

				// get the dialog heading starting point (x-coord)
				this._xBias = 4 + img.Width + this._borderWidth;

				// show an image
				Rectangle imgRect = new Rectangle(2 + this._borderWidth, 2 + this._borderWidth, img.Width, img.Height);
				pe.Graphics.DrawImage(img, imgRect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, this._imageAttributes);

				// show the title
				this._brush.Color = this._textColor;
				pe.Graphics.DrawString(title, TpsFont.Font12b, this._brush, this._xBias, (2 + this._borderWidth));

				// get the dialog heading end point (y-coord)
				if (img.Height > (int)strSize.Height)
				{
					this._yBias = img.Height + 2 + 1 + this._borderWidth;
				}
				else
				{
					this._yBias = (int)strSize.Height + 2 + 1 + this._borderWidth;
				}

				// the path is right of text
				this._pathRect = new Rectangle(this._xBias + (int)strSize.Width + 10, 2 + this._borderWidth, this.Width - this._xBias - this._borderWidth, (int)strSize.Height);

				// draw a line for the dialog heading border
				this._brush.Color = this._borderColor;
				pe.Graphics.FillRectangle(this._brush, 0, this._yBias, this.Width, this._borderWidth);
				this._yBias += this._borderWidth;

				// reset the x bias for the next drawing
				this._xBias = 2 + this._borderWidth;
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_drawHeading", ex);
			}
		}

		/// <summary>
		/// Positions controls and draw some texts.
		/// </summary>
		/// <param name="pe">Pe.</param>
		private void _PositionControlsAndDrawSomeTexts(PaintEventArgs pe)
		{
			// Uses _yBias left by _drawHeading. Controls are placed top-down: buttons, the combo
			// right-aligned beside them, the list, then the name box.
			try
			{
				// place all other controls
				this._yBias += 2;

				// toolbar buttons
				this._xBias = (this.Width - this._listView.Width) / 2;
				this._cmdList.Location = new Point(this._xBias, this._yBias);

				this._xBias += this._cmdList.Width + 8;
				this._cmdDetails.Location = new Point(this._xBias, this._yBias);

				this._xBias += this._cmdDetails.Width + 8;

				// combo
				this._yBias += this._cmdList.Height;
				// Puts the combo 10 px from the right edge, with its bottom 1 px above the button
				// row's end.
				this._comboFilter.Location = new Point(this.Width - 10 - this._comboFilter.Width, this._yBias - this._comboFilter.Height - 1);

				// some text
				this._brush.Color = this._textColor;
				string filterHeader = this._tpsRM.GetString("COMMON_TXT_FDLGFILETYPEHEADER") + " ";
				SizeF measureString = pe.Graphics.MeasureString(filterHeader, TpsFont.Font10b);
				pe.Graphics.DrawString(filterHeader, TpsFont.Font10b, this._brush, this._comboFilter.Left - measureString.Width, this._yBias - measureString.Height - 1);
				this._yBias += this._listView.Height + 2;

				// draw the input label and the input textbox on the new position
				// some text
				if (this._mode == TpsCtrlOpenSaveDialogModes.OpenDirectoryMode)
				{
					filterHeader = this._tpsRM.GetString("COMMON_TXT_SELFOLDER") + " ";
				}
				else
				{
					filterHeader = this._tpsRM.GetString("COMMON_TXT_FDLGFILENAMEHEADER") + " ";
				}
				measureString = pe.Graphics.MeasureString(filterHeader, TpsFont.Font10b);

				// resize, relocate the textbox
				this._textBox.Size = new Size(this._listView.Width - (int)measureString.Width, 27);
				this._textBox.Location = new Point(this._listView.Left + (int)measureString.Width, this._yBias);

				// draw the text
				pe.Graphics.DrawString(filterHeader, TpsFont.Font10b, this._brush, this._listView.Left, this._textBox.Top + this._textBox.Height - measureString.Height);
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_PositionControlsAndDrawSomeTexts", ex);
			}
		}

		/// <summary>
		/// Creates the text box.
		/// </summary>
		private void _CreateTextBox()
		{
			try
			{
				// textbox creation
				this._textBox = new System.Windows.Forms.TextBox();
				this._textBox.Font = TpsFont.Font12b;
				this._textBox.Height = 27;

				this.Controls.Add(this._textBox);
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_CreateTextBox", ex);
			}

		}
        private void _CreateToolBarAndFilterCombo()
        {
            try
            {
                // create the listview toolbar
                this._cmdList = new TpsCtrlPicButtonEx();
                this._cmdList.UpImage = this._tpsRM.GetImage("TpsOpenSaveList.png");
                this._cmdList.DownImage = this._tpsRM.GetImage("TpsOpenSaveListSel.png");
                this._cmdList.ConnectionLinePos = TpsCtrlPicButtonEx.TpsCtrlPicButtonExConnectionLinePos.positionLeft;
                this._cmdList.Click += new EventHandler(this._OnChangeViewOfListview);
                this._cmdListUpImage = this._cmdList.UpImage;
                this._cmdList.Name = "OpenSaveDlgTbBtnL";
                this.Controls.Add(this._cmdList);

                this._cmdDetails = new TpsCtrlPicButtonEx();
                this._cmdDetails.UpImage = this._tpsRM.GetImage("TpsOpenSaveDetails.png");
                this._cmdDetails.DownImage = this._tpsRM.GetImage("TpsOpenSaveDetailsSel.png");
                this._cmdDetails.ConnectionLinePos = TpsCtrlPicButtonEx.TpsCtrlPicButtonExConnectionLinePos.positionLeft;
                this._cmdDetails.Click += new EventHandler(this._OnChangeViewOfListview);
                this._cmdDetailsUpImage = this._cmdDetails.UpImage;
                this._cmdDetails.Name = "OpenSaveDlgTbBtnDtl";
                this.Controls.Add(this._cmdDetails);

                // create the filter combo
                this._comboFilter = new Robotics.Tps.Windows.Forms.ComboBox();
                this._comboFilter.Font = TpsFont.Font14;
                this._comboFilter.Size = new Size(300, 32);
                this._comboFilter.SelectedIndexChanged += new EventHandler(this._OnComboFilterChanged);
                this._comboFilter.Name = "OpenSaveDlgCbox";
                this.Controls.Add(this._comboFilter);
            }
            catch (Exception ex)
            {
                ExceptionHelp.GenerateException(this, "_CreateToolBarAndFilterCombo", ex);
            }
        }
		/// <summary>
		/// Creates and positioneds the listview.
		/// </summary>
		private void _CreateAndPosListview()
		{
			try
			{
				this._listView = new DRAVEVIO.Robotics.Tps.Windows.Forms.ListView();
                this._listView.Name = "OpenSaveDlgLV";
				this._listView.View = System.Windows.Forms.View.Details;
				this._listView.SmallImageList = _imageList;
				// Width comes from the ClientSize set in InitializeComponent, so at 640 the list
				// is 620 wide. Each of the two columns gets half.
				this._listView.Size = new Size(this.Width - 20, 235);
				this._listView.Location = new Point(10, 71);
				this._listView.ShowNumberOfItems = true;
				// Item activation both enters folders and devices and selects files.
				this._listView.ItemActivate += new EventHandler(this._OnListviewItemClick);
				this._listView.ShowSelection = true;

				int columnWidth = this._listView.Width / 2;
				this._listView.Columns.Add(this._tpsRM.GetString("COMMON_TXT_FDLGHEADERNAME"), columnWidth, HorizontalAlignment.Left);
				this._listView.Columns.Add(this._tpsRM.GetString("COMMON_TXT_FDLGHEADERTYPE"), columnWidth, HorizontalAlignment.Left);

				this.Controls.Add(this._listView);
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_CreateAndPosListview", ex);
			}
		}

		/// <summary>
		/// Creates and positions the cmd bar.
		/// </summary>
		private void _CreateAndPosCmdBar()
		{
			try
			{
				this._cmdBar = new CommandBar();
                this._cmdBar.Name = "OpenSaveDlgCmdBar";

				// create the menu
				DRAVEVIO.Robotics.Tps.Windows.Forms.MainMenu mMenu = new DRAVEVIO.Robotics.Tps.Windows.Forms.MainMenu();

				// create command bar with 5 buttons
				// First button is for creating new directory
				// Second button is for back one level...
				// Third button is for entering file name (if the mode allow that)
				// Forth button is acknowledge the choosing
				// Fifth button is for canceling the choice

				// resize the command bar
				this._cmdBar.Size = new Size(this.Width, 43);
				// Docks the bar at the bottom. With height 390 it starts at y = 347.
				this._cmdBar.Location = new Point(0, this.Height - this._cmdBar.Height);

				// first button
				DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem mi = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
				// show new directory image
				mi.Image = this._tpsRM.GetImage("TpsOpenSaveNew.png");
				mi.Click += new EventHandler(this._OnNewFolderClick);
				mMenu.MenuItems.Add(mi);

				// second button
				mi = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem();
				// show one level up image
				mi.Image = this._tpsRM.GetImage("TpsOpenSaveUp.png");
				mi.Click += new EventHandler(this._OnUpClick);
				mMenu.MenuItems.Add(mi);

				// third button
				mi = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem(this._tpsRM.GetString("COMMON_TXT_FDLGABC"));
				mi.Click += new EventHandler(this._OnEnterNameClick);
				mi.Enabled = (this._mode == TpsCtrlOpenSaveDialogModes.SaveFileMode);
				mMenu.MenuItems.Add(mi);

				// fourth button
				mi = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem(this._tpsRM.GetString("COMMON_TXT_OK"));
				mi.Click += new EventHandler(this._OnOkClick);
				mMenu.MenuItems.Add(mi);

				// fifth button
				mi = new DRAVEVIO.Robotics.Tps.Windows.Forms.MenuItem(this._tpsRM.GetString("COMMON_TXT_CANCEL"));
				mi.Click += new EventHandler(this._OnCancelClick);
				mMenu.MenuItems.Add(mi);

				this._cmdBar.Menu = mMenu;
				this.Controls.Add(this._cmdBar);
			}
			catch (Exception ex)
			{
				ExceptionHelp.GenerateException(this, "_CreateAndPosCmdBar", ex);
			}
		}
		#endregion
		#region Drawing methods

		/// <summary>
		/// This method will ensure that a paint event is being handler by the control.
		/// </summary>
		/// <param name="pe">Paint Event</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// Order matters: the heading sets the offsets used for positioning, and the path needs
			// the rectangle the heading computes.
			try
			{
				this._drawBorder(pe);
				this._drawHeading(pe);
				this._PositionControlsAndDrawSomeTexts(pe);

				// draw the current path
				this._drawCurrentPath(this._dclFileSystem.CurrentDirectory);
				
				base.OnPaint(pe);
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "OnPaint", ex);
			}
		}
		#endregion

        #region Dispose
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            try
            {
                if (!this.IsDisposed)
                {
                    // If disposing equals true, dispose all managed
                    // and unmanaged resources.
                    if (disposing)
                    {
                        // Dispose managed resources.
                        if (this._dclController != null)
                        {
                            this._dclController.Dispose();
                        }
						this._dclController = null;
						
						if (this._dclFileSystem != null)
						{
                            this._dclFileSystem.Dispose();
						}
						this._dclFileSystem = null;

                        this._brush.Dispose();
                        this._brush = null;

                        this._imageAttributes.Dispose();
                        this._imageList.Dispose();

                        // release the disposables
                        foreach (Control ctl in this.Controls)
                        {
                            if (ctl != null)
                            {
                                ctl.Dispose();
                            }
                        }
                    }
                    // Call Dispose on your base class.
                    base.Dispose(disposing);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelp.GenerateException(this, "Dispose", ex);
            }
        }
        #endregion

        #region Code from resource editor
        private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(640, 390);
            this.Location = new System.Drawing.Point(0, 0);
        }
        #endregion

        #region Helper Class

        /// <summary>
        /// Combo entry that shows the filter text and keeps its pattern string in Tag.
        /// </summary>
        private class ComboItem
        {
            private string _text;
            private object _tag;

            public ComboItem(string text, object tag)
            {
                this._text = text;
                this._tag = tag;
            }


            #region Public properties
            public string Text
            {
                get
                {
                    return this._text;
                }

                set
                {
                    this._text = value;
                }
            }

            public object Tag
            {
                get
                {
                    return this._tag;
                }

                set
                {
                    this._tag = value;
                }
            }
            #endregion

            #region Public methods
            public override string ToString()
            {
                return this._text;
            }
            #endregion
        }
        #endregion

        #region Helper Classes, Enumerations and Constants

        /// <summary>
		/// Enumeration that contains the open/save dialog modes.
		/// </summary>
		public enum TpsCtrlOpenSaveDialogModes
		{
			/// <summary>
			/// Open file mode
			/// </summary>
			OpenFileMode = 0,
			/// <summary>
			/// Save file mode.
			/// </summary>
			SaveFileMode = 1,
			/// <summary>
			/// Open a directory.
			/// </summary>
			OpenDirectoryMode = 2
		}
		
		/// <summary>
		/// The Event handler
		/// </summary>
		public delegate void TpsCtrlOpenSaveDialogEventHandler(object sender, TpsCtrlOpenSaveDialog.TpsCtrlOpenSaveDialogEventArgs e);
		
		/// <summary>
		/// Event arguments class.
		/// </summary>
		public class TpsCtrlOpenSaveDialogEventArgs : EventArgs
		{
			private string _fileName = null;

            /// <summary>
            /// Constructor
            /// </summary>
			public TpsCtrlOpenSaveDialogEventArgs()
				: base()
			{
			}
			
			/// <summary>
			/// The event arguments fort the dialog handlers.
			/// </summary>
			/// <param name="filename">The selected filename.</param>
			public TpsCtrlOpenSaveDialogEventArgs(string filename)
			{
				this._fileName = filename;
			}

			/// <summary>
			/// Get the selcted filename
			/// </summary>
			public string FileName
			{
				get
				{
					return this._fileName;
				}

				set
				{
					this._fileName = value;
				}
			}
		}
		#endregion
	}
}
