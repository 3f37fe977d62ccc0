// Stand-in for the robot controller library (DCL): the controller is a device this machine does not
// have, so this assembly works on the machine's own file system and drives instead.
using System;
using System.Collections.Generic;
using System.IO;

namespace DRAVEVIO.Robotics.Dcl
{
	/// <summary>
	/// The controller's file system: here, this machine's.
	/// </summary>
	public class FileSystem : IDisposable
	{
		private string _currentDirectory = FileSystem._WithSlash(Directory.GetCurrentDirectory());

		/// <summary>
		/// Gets or sets the current directory; it always ends with "/". Setting it checks nothing.
		/// </summary>
		public string CurrentDirectory
		{
			get
			{
				return this._currentDirectory;
			}

			set
			{
				this._currentDirectory = FileSystem._WithSlash(value);
			}
		}

		/// <summary>
		/// Moves to the parent of the current directory.
		/// </summary>
		/// <returns>The new current directory, or string.Empty when already at the top.</returns>
		public string MoveUp()
		{
			string current = this._currentDirectory.TrimEnd('/');
			if (current == string.Empty)
			{
				return string.Empty;
			}
			this.CurrentDirectory = current.Substring(0, current.LastIndexOf('/') + 1);
			return this._currentDirectory;
		}

		/// <summary>
		/// Lists the folders and files of the current directory.
		/// </summary>
		/// <param name="pattern">Name pattern; empty for all.</param>
		/// <param name="files">The entries, or null when the folder can't be read.</param>
		public void GetFiles(string pattern, out DclFileInfo[] files)
		{
			try
			{
				List<DclFileInfo> list = new List<DclFileInfo>();
				DirectoryInfo dir = new DirectoryInfo(this._currentDirectory);
				foreach (FileSystemInfo info in dir.GetFileSystemInfos(pattern == string.Empty ? "*" : pattern))
				{
					FileType type = (info is DirectoryInfo) ? FileType.Directory : FileType.File;
					list.Add(new DclFileInfo(info.Name, this._currentDirectory, type));
				}
				files = list.ToArray();
			}
			catch (Exception)
			{
				files = null;
			}
		}

		/// <summary>
		/// Creates a directory; it must not exist yet.
		/// </summary>
		/// <param name="path">Path.</param>
		public void CreateDirectory(string path)
		{
			FileSystem._Run(delegate
			{
				if (Directory.Exists(path) || File.Exists(path))
				{
					throw new IOException(path + " exists");
				}
				Directory.CreateDirectory(path);
			});
		}

		/// <summary>
		/// Renames a file or a directory.
		/// </summary>
		/// <param name="from">Old path.</param>
		/// <param name="to">New path.</param>
		public void RenameFile(string from, string to)
		{
			FileSystem._Run(delegate
			{
				if (Directory.Exists(from))
				{
					Directory.Move(from, to);
				}
				else
				{
					File.Move(from, to);
				}
			});
		}

		/// <summary>
		/// Removes an empty directory.
		/// </summary>
		/// <param name="path">Path.</param>
		public void RemoveDirectory(string path)
		{
			FileSystem._Run(delegate
			{
				Directory.Delete(path, false);
			});
		}

		/// <summary>
		/// Removes a file.
		/// </summary>
		/// <param name="path">Path.</param>
		public void RemoveFile(string path)
		{
			FileSystem._Run(delegate
			{
				if (!File.Exists(path))
				{
					throw new FileNotFoundException(path);
				}
				File.Delete(path);
			});
		}

		/// <summary>
		/// Releases the file system. The stand-in holds no connection, so there is nothing to release.
		/// </summary>
		public void Dispose()
		{
		}

		private static string _WithSlash(string path)
		{
			return path.EndsWith("/") ? path : path + "/";
		}

		private static void _Run(Action operation)
		{
			try
			{
				operation();
			}
			catch (Exception ex)
			{
				throw new GeneralException(ex.Message, ex);
			}
		}
	}
}
