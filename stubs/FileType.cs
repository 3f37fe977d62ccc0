// Stand-in for the robot controller library (DCL): the controller is a device this machine does not
// have, so this assembly works on the machine's own file system and drives instead.
namespace DRAVEVIO.Robotics.Dcl
{
	/// <summary>
	/// Kind of a file system entry.
	/// </summary>
	public enum FileType
	{
		/// <summary>
		/// Neither file nor folder.
		/// </summary>
		Undefined,
		/// <summary>
		/// A file.
		/// </summary>
		File,
		/// <summary>
		/// A folder.
		/// </summary>
		Directory
	}
}
