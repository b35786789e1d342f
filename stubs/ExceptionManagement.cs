// Stands in for Microsoft.ApplicationBlocks.ExceptionManagement, the exception publishing block.
using System;

namespace Microsoft.ApplicationBlocks.ExceptionManagement
{
	/// <summary>
	/// Publishes exceptions to standard error under the names set by DefaultPublisher.SetUp.
	/// </summary>
	public class ExceptionManager
	{
		/// <summary>
		/// Writes the exception's type, message and stack trace (with its inner exceptions).
		/// </summary>
		public static void Publish(Exception exception)
		{
			Console.Error.WriteLine("[" + DefaultPublisher.LogName + "] " + DefaultPublisher.ApplicationName + ": " + exception);
		}
	}

	/// <summary>
	/// Holds the log and application names that published exceptions are written under.
	/// </summary>
	public class DefaultPublisher
	{
		private static string logName = AppDomain.CurrentDomain.FriendlyName;
		private static string applicationName = AppDomain.CurrentDomain.FriendlyName;

		public static void SetUp(string logName, string applicationName)
		{
			DefaultPublisher.logName = logName;
			DefaultPublisher.applicationName = applicationName;
		}

		internal static string LogName
		{
			get
			{
				return logName;
			}
		}

		internal static string ApplicationName
		{
			get
			{
				return applicationName;
			}
		}
	}
}
