/*
 * Wraps log4net in a lazily created singleton. Each WriteLog call takes one lock, configures
 * log4net from its config file if the repository is not yet configured, points the shared _logger
 * at the named logger, and then writes. The lock spans both steps, so one thread cannot swap
 * _logger between another thread's lookup and its write.
 */
using System;
using log4net;
using log4net.Config;

namespace SELDAZO.Common
{
	public class LoggerUtility
	{
		private static readonly object _lock = new object();

		private static LoggerUtility _instance;

		private static ILog _logger = null;

		private LoggerUtility()
		{
		}

		public static LoggerUtility Instance
		{
			get
			{
				// The outer null check skips the lock once the instance exists; the inner check
				// stops two racing first callers from each creating one.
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
			// log4net.config ships beside the library and writes under Logs in the base folder.
			if (!LogManager.GetRepository().Configured)
			{
				XmlConfigurator.Configure(new System.IO.FileInfo(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config")));
			}
			_logger = LogManager.GetLogger(loggerName);
		}

		public void WriteLog(string loggerName, Exception ex, string exType, int mark)
		{
			lock (_lock)
			{
				InitLogger(loggerName);
				Write(exType, ex, mark);
			}
		}

		public void WriteLog(string loggerName, string msg, int mark)
		{
			lock (_lock)
			{
				InitLogger(loggerName);
				Write(msg, null, mark);
			}
		}

		/// <summary>
		/// mark is a LogEnum number and gives the level.
		/// </summary>
		private void Write(string msg, Exception ex, int mark)
		{
			switch ((LogEnum)mark)
			{
				case LogEnum.WarnLog:
					_logger.Warn(msg, ex);
					break;
				case LogEnum.ErrorLog:
					_logger.Error(msg, ex);
					break;
				case LogEnum.ExceptLog:
					_logger.Fatal(msg, ex);
					break;
				// Any mark that matches none of the three cases is logged at Info, including
				// numbers outside LogEnum.
				default:
					_logger.Info(msg, ex);
					break;
			}
		}
	}
}
