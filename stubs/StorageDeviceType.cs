// Stand-in for the robot controller library (DCL): the controller is a device this machine does not
// have, so this assembly works on the machine's own file system and drives instead.
namespace DRAVEVIO.Robotics.Dcl
{
	/// <summary>
	/// Kind of a storage device.
	/// </summary>
	public enum StorageDeviceType
	{
		/// <summary>
		/// Optical disc or removable medium.
		/// </summary>
		CdDvdDisc,
		/// <summary>
		/// Local drive.
		/// </summary>
		Local,
		/// <summary>
		/// Storage of the network domain.
		/// </summary>
		NetworkDomainStorage,
		/// <summary>
		/// Network drive.
		/// </summary>
		Network,
		/// <summary>
		/// Any other kind.
		/// </summary>
		Unknown
	}
}
