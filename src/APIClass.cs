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

        [DllImport("winmm.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int mciSendString(string lpstrCommand, string lpstrReturnString, int uReturnLength, int hwndCallback);
    }
}
