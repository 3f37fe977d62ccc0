// Stand-in for the robot controller library (DCL): the controller is a device this machine does not
// have, so this assembly works on the machine's own file system and drives instead.
namespace DRAVEVIO.Robotics.Dcl
{
	/// <summary>
	/// A storage device of the controller.
	/// </summary>
	public class StorageDeviceInfo
	{
		private string _name;
		private StorageDeviceType _type;
		private bool _enabled;

		/// <summary>
		/// Initializes a new instance of the <see cref="StorageDeviceInfo"/> class.
		/// </summary>
		/// <param name="name">The device's root folder.</param>
		/// <param name="type">Type.</param>
		/// <param name="enabled">True when the device can be used.</param>
		public StorageDeviceInfo(string name, StorageDeviceType type, bool enabled)
		{
			this._name = name;
			this._type = type;
			this._enabled = enabled;
		}

		/// <summary>
		/// Gets the device's root folder.
		/// </summary>
		public string Name
		{
			get
			{
				return this._name;
			}
		}

		/// <summary>
		/// Gets the type.
		/// </summary>
		public StorageDeviceType Type
		{
			get
			{
				return this._type;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the device can be used.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return this._enabled;
			}
		}
	}
}
