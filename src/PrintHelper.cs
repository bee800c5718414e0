namespace SELDAZO.Common
{
    /// <summary>
    /// Every member is static, so no instance is needed.
    /// </summary>
    public class PrintHelper
    {
        /// <summary>
        /// 打印字符对齐，英文及半角符号长度为1，其余为2
        /// </summary>
        /// <param name="str">要打印的字符串</param>
        /// <param name="intLen">打印的长度</param>
        /// <param name="align">对齐方式</param>
        /// <returns></returns>
        public static string PrintStrAlign(string str, int intLen, TextAlign align)
        {
            string curStr = "";
            return curStr;
        }
    }
}
