// Stand-in for the robot controller library (DCL): the controller is a device this machine does not
// have, so this assembly works on the machine's own file system and drives instead.
using System;

namespace DRAVEVIO.Robotics.Dcl
{
	/// <summary>
	/// Raised when the controller fails an operation.
	/// </summary>
	public class GeneralException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GeneralException"/> class.
		/// </summary>
		/// <param name="message">Message.</param>
		/// <param name="inner">The failure underneath.</param>
		public GeneralException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
