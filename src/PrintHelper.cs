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
            int curLen = 0;
            // A str wider than intLen is cut before the first character that does not fit.
            foreach (char c in str)
            {
                int charLen = c < 128 || (c >= '\uFF61' && c <= '\uFFDC') || (c >= '\uFFE8' && c <= '\uFFEE') ? 1 : 2;
                if (curLen + charLen > intLen)
                    break;
                curStr += c;
                curLen += charLen;
            }
            int pad = intLen - curLen;
            if (align == TextAlign.Right)
                curStr = new string(' ', pad) + curStr;
            else if (align == TextAlign.Center)
                curStr = new string(' ', pad / 2) + curStr + new string(' ', pad - pad / 2);
            else
                curStr = curStr + new string(' ', pad);
            return curStr;
        }
    }
}
