/*
 * Logs message under a logger named after logEnum, at its level.
 */
namespace SELDAZO.Common
{
	public static class LoggerHelper
	{
		public static void Log(string message, LogEnum logEnum)
		{
			LoggerUtility.Instance.WriteLog(logEnum.ToString(), message, (int)logEnum);
		}
	}
}
