namespace SELDAZO.Common
{
    /// <summary>
    /// 日志类型
    /// </summary>
    public enum LogEnum
    {
        /// <summary>
        /// Numbering starts at 1, so default(LogEnum) is 0, which names no member.
        /// </summary>
        FlatLog = 1,		//普通日志
        ErrorLog = 2,		//错误日志
        WarnLog = 3,		//警告日志
        InfoLog = 4,		//通知日志
        ExceptLog = 5		//异常日志
    }
}
