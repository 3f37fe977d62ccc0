// Stand-in for the robot controller library (DCL): the controller is a device this machine does not
// have, so this assembly works on the machine's own file system and drives instead.
namespace DRAVEVIO.Robotics.Dcl
{
	/// <summary>
	/// One entry of a folder listing.
	/// </summary>
	public class DclFileInfo
	{
		private string _name;
		private string _path;
		private FileType _type;

		/// <summary>
		/// Initializes a new instance of the <see cref="DclFileInfo"/> class.
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="path">The folder holding the entry, ending with "/".</param>
		/// <param name="type">Type.</param>
		public DclFileInfo(string name, string path, FileType type)
		{
			this._name = name;
			this._path = path;
			this._type = type;
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Name
		{
			get
			{
				return this._name;
			}
		}

		/// <summary>
		/// Gets the folder holding the entry, ending with "/".
		/// </summary>
		public string Path
		{
			get
			{
				return this._path;
			}
		}

		/// <summary>
		/// Gets the type.
		/// </summary>
		public FileType Type
		{
			get
			{
				return this._type;
			}
		}
	}
}
