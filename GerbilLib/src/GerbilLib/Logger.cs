using System;

namespace GerbilLib
{
   /// <summary>
   ///   Little Singleton logging class
   /// </summary>
	public class Logger
	{
      /// <summary>
      /// static instance of Logger
      /// </summary>
		private static readonly Logger instance = new Logger();
		/// <summary>
		///   Event receiver for logger events
		/// </summary>
		public static event EventHandler<LogEventArgs> LogMessageEvent;

		private Logger()
		{
		}

		/// <summary>
		/// Always returns the same instance.
		/// </summary>
		public static Logger GetInstance
		{
			get
			{
				return instance;
			}
		}

		public static void LogMessage(string message, LoggingLevel loggingLevel = LoggingLevel.Info)
		{
			// Raised through the single instance, so every listener gets that instance as sender.
			GetInstance.OnLogMessage(new LogEventArgs(message, loggingLevel));
		}

		protected virtual void OnLogMessage(LogEventArgs e)
		{
			// Copying to a local keeps a handler that unsubscribes after the null check from
			// causing a null call. With no listeners the message is dropped.
			var handler = LogMessageEvent;
			if (handler != null)
			{
				handler(this, e);
			}
		}
	}
}
