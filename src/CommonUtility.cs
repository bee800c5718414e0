/*
 * Converts Unix-second timestamps to local date strings and sets the machine clock from the Date
 * header of a web response. The constructor is private, so both methods are reached through
 * Instance, which creates one shared object under _lock. Neither method lets an exception escape:
 * a failed conversion returns a fixed string, and a failed time update leaves the clock as it was.
 */
using System;
using System.Web;
using System.Security.Cryptography;
using System.Management;
using System.Net;
using System.Globalization;

namespace SELDAZO.Common
{
    /// <summary>
    /// 工具帮助类
    /// </summary>
    public class CommonUtility
    {
        private static readonly object _lock = new object();

        private CommonUtility()
        {
        }

        #region 获取系统时间戳
        /// <summary>
        /// 获取系统时间戳
        /// </summary>
        public string GetTime(string timeStamp)
        {
            try
            {
                // The Unix epoch is shifted into the local zone first, so adding the elapsed span
                // yields local time rather than UTC.
                DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                // Appending seven zeros multiplies the seconds by ten million, giving
                // 100-nanosecond ticks, so "1" becomes 10000000 ticks, one second. Non-numeric
                // text fails to parse, and a 13-digit millisecond stamp grows to 20 digits,
                // overflows long and lands in the catch.
                long lTime = long.Parse(timeStamp + "0000000");
                TimeSpan toNow = new TimeSpan(lTime);
                return dtStart.Add(toNow).ToString("yyyy-MM-dd HH:mm:ss:ffff");
            }
            catch (Exception)
            {
                return "1997-09-20 00:00:00:0000";
            }
        }
        #endregion


        #region 更新系统时间
        /// <summary>
        /// 更新系统时间
        /// </summary>
        public void InitDate()
        {
            // Network time is the Date header of the page that GetLanInternetStatus checks. When
            // anything fails the clock stays as it is.
            try
            {
                var request = WebRequest.Create("http://www.baidu.com") as HttpWebRequest;
                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    DateTime now = DateTimeOffset.Parse(response.Headers["Date"], CultureInfo.InvariantCulture).LocalDateTime;
                    // Casting DayOfWeek gives 0 for Sunday through 6 for Saturday, the numbering
                    // SYSTEMTIME uses. The fields carry local time because SetLocalTime reads them
                    // as local.
                    APIClass.SYSTEMTIME st = new APIClass.SYSTEMTIME
                    {
                        wYear = (ushort)now.Year,
                        wMonth = (ushort)now.Month,
                        wDayOfWeek = (ushort)now.DayOfWeek,
                        wDay = (ushort)now.Day,
                        wHour = (ushort)now.Hour,
                        wMinute = (ushort)now.Minute,
                        wSecond = (ushort)now.Second,
                        wMilliseconds = (ushort)now.Millisecond
                    };
                    APIClass.SetLocalTime(ref st);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion



        private static CommonUtility _core = null;
        /// <summary>
        /// get instance
        /// </summary>
        public static CommonUtility Instance
        {
            get
            {
                // Checking without the lock keeps later calls cheap. The second check inside the
                // lock stops two threads that both saw null from each building an instance.
                if (_core == null)
                {
                    lock (_lock)
                    {
                        if (_core == null)
                            _core = new CommonUtility();
                    }
                }

                return _core;
            }
        }

    }
}
