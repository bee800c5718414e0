using System;
using log4net;
using log4net.Config;

namespace SELDAZO.Common
{
	public class LoggerUtility
	{
		private static readonly object _lock = new object();

		private static LoggerUtility _instance;

		/// <summary>
		/// Static, so a single logger field is shared by every caller.
		/// </summary>
		private static ILog _logger = null;

		private LoggerUtility()
		{
		}

		public static LoggerUtility Instance
		{
			get
			{
				// At most one instance is ever created, and later callers skip the lock.
				if (_instance == null)
				{
					lock (_lock)
					{
						if (_instance == null)
						{
							_instance = new LoggerUtility();
						}
					}
				}
				return _instance;
			}
		}

		private void InitLogger(string loggerName)
		{
		}

		public void WriteLog(string loggerName, Exception ex, string exType, int mark)
		{
		}

		public void WriteLog(string loggerName, string msg, int mark)
		{
		}
	}
}
