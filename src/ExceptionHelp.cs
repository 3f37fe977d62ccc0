using System;

namespace DRAVEVIO.Robotics.Tps
{
	/// <summary>
	/// Reports and passes on the exceptions of pendant controls.
	/// </summary>
	public static class ExceptionHelp
	{
		/// <summary>
		/// Throws a new exception naming the sender's type and the method, with the caught one inside.
		/// </summary>
		/// <param name="sender">The object whose method failed.</param>
		/// <param name="method">The method that failed.</param>
		/// <param name="ex">The caught exception.</param>
		public static void GenerateException(object sender, string method, Exception ex)
		{
			throw new Exception(ExceptionHelp._Describe(sender, method, ex), ex);
		}

		/// <summary>
		/// Throws the caught exception on.
		/// </summary>
		/// <param name="sender">The object whose method failed.</param>
		/// <param name="method">The method that failed.</param>
		/// <param name="ex">The caught exception.</param>
		public static void ReThrowException(object sender, string method, Exception ex)
		{
			throw ex;
		}

		/// <summary>
		/// Ends an exception at the top of an event handler: writes it to standard error.
		/// </summary>
		/// <param name="sender">The object whose handler failed.</param>
		/// <param name="method">The handler that failed.</param>
		/// <param name="ex">The caught exception.</param>
		public static void HandleException(object sender, string method, Exception ex)
		{
			Console.Error.WriteLine(ExceptionHelp._Describe(sender, method, ex));
		}

		private static string _Describe(object sender, string method, Exception ex)
		{
			return string.Format("{0}.{1}: {2}", sender.GetType().Name, method, ex.Message);
		}
	}
}
