using System.Runtime.InteropServices;

namespace SELDAZO.Common
{
    public class APIClass
    {
        /// <summary>
        /// Returns the length of the short path, or 0 on failure.
        /// </summary>
        [DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetShortPathName(string lpszLongPath, string shortFile, int cchBuffer);

        [DllImport("winmm.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int mciSendString(string lpstrCommand, string lpstrReturnString, int uReturnLength, int hwndCallback);
    }
}
