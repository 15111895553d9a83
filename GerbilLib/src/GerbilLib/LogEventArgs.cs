using System;

namespace GerbilLib
{
	public class LogEventArgs : EventArgs
	{
		public string Message { get; set; }

		public LoggingLevel LoggingLevel { get; set; }

      /// <summary>
      /// Initializes a new instance of the<see cref="LogEventArgs"/> class.
      /// </summary>
		public LogEventArgs(string message, LoggingLevel loggingLevel = LoggingLevel.Info)
		{
			Message = message;
			LoggingLevel = loggingLevel;
		}
	}
}
