// Stand-in for the robot controller library (DCL): the controller is a device this machine does not
// have, so this assembly works on the machine's own file system and drives instead.
using System;
using System.Collections.Generic;
using System.IO;

namespace DRAVEVIO.Robotics.Dcl
{
	/// <summary>
	/// The controller: here, this machine.
	/// </summary>
	public class Controller : IDisposable
	{
		/// <summary>
		/// Gets the storage devices: this machine's drives.
		/// </summary>
		/// <returns>The devices.</returns>
		public List<StorageDeviceInfo> GetStorageDevices()
		{
			List<StorageDeviceInfo> devices = new List<StorageDeviceInfo>();
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				StorageDeviceType type = StorageDeviceType.Unknown;
				switch (drive.DriveType)
				{
					case DriveType.CDRom:
					case DriveType.Removable:
						type = StorageDeviceType.CdDvdDisc;
						break;

					case DriveType.Fixed:
						type = StorageDeviceType.Local;
						break;

					case DriveType.Network:
						type = StorageDeviceType.Network;
						break;
				}
				devices.Add(new StorageDeviceInfo(drive.RootDirectory.FullName, type, drive.IsReady));
			}
			return devices;
		}

		/// <summary>
		/// Releases the controller. The stand-in holds no connection, so there is nothing to release.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
