using System.Runtime.InteropServices;
using System.Text;

namespace SELDAZO.Common
{
    public class APIClass
    {
        /// <summary>
        /// Writes the short path into shortFile and returns its length, or 0 on failure.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(string lpszLongPath, StringBuilder shortFile, int cchBuffer);

        /// <summary>
        /// Field order must match the native SYSTEMTIME structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        [DllImport("kernel32")]
        public static extern bool SetLocalTime(ref SYSTEMTIME lpSystemTime);

        [DllImport("winmm.dll", CharSet = CharSet.Auto)]
        public static extern int mciSendString(string lpstrCommand, StringBuilder lpstrReturnString, int uReturnLength, int hwndCallback);
    }
}
