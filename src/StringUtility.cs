/*
 * Converts hex strings to characters, trims strings to a length, and joins dictionary entries into
 * ordinal-sorted key/value strings for query parameters or signing. The three joining methods
 * share one pattern: they copy the keys, sort them with CompareOrdinal, skip entries whose value
 * is null, and append the rest. Instance gives one shared object through double-checked locking on
 * _lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Web;

namespace SELDAZO.Common
{
    public class StringUtility
    {
        private static readonly object _lock = new object();

        private StringUtility()
        {
        }

        /// <summary>
        /// 字符转ACSII码
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public static String[] AsiicAsc(String[] arr)
        {
            string[] newStr = new string[arr.Length];
            for (int i = 0; i < arr.Length; i++)
            {
                // Each element is parsed as hexadecimal and taken as a UTF-16 code unit, so "41"
                // gives "A". A value above FFFF makes Convert.ToChar throw.
                newStr[i] = Convert.ToChar(Convert.ToInt32(arr[i], 16)).ToString();
            }
            return newStr;
        }
        /// <summary>
        /// 获取字符串子字符串
        /// </summary>
        /// <param name="strSub"></param>
        /// <param name="start"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public string GetSubString(string strSub, int start, int length)
        {
            string strReturn = string.Empty;
            // A string no longer than the absolute length comes back whole, whatever start is. For
            // example, "abc" with start 1 and length 5 gives "abc". A negative length is made
            // positive first, so -3 acts as 3.
            if (strSub.Length >= length)
            {
                if (length < 0)
                    length = -length;
                // If the span reaches the end of the string, the remainder from start is returned.
                // For example, "abcdef" with start 2 and length 3 gives "cde", and with length 4
                // gives "cdef".
                if (strSub.Length <= start + length)
                    strReturn = strSub.Substring(start);
                else
                    strReturn = strSub.Substring(start, length);
            }
            else
                strReturn = strSub;

            return strReturn;
        }

        /// <summary>
        /// 参数拼接
        /// </summary>
        /// <param name="_dicParameter"></param>
        /// <returns></returns>
        public string PrepareParameters(Dictionary<String, object> _dicParameter)
        {
            ArrayList h = new ArrayList();
            foreach (string key in _dicParameter.Keys)
            {
                h.Add(key);
            }
            // Ordinal order compares raw character codes, so uppercase keys sort before lowercase
            // ones, as in "B" before "a".
            h.Sort(new CompareOrdinal());
            StringBuilder sb = new StringBuilder();
            foreach (string key in h)
            {
                if (_dicParameter[key] != null)
                {
                    // Every kept pair ends with "&", including the last. For example, {b=2, A=1,
                    // c=null} gives "A=1&b=2&".
                    sb.Append(key).Append("=").Append(_dicParameter[key]).Append("&");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 参数拼接
        /// </summary>
        /// <param name="_dicParameter"></param>
        /// <returns></returns>
        public string PrepareParametersURLEncode(Dictionary<String, string> _dicParameter)
        {
            var h = new ArrayList();
            foreach (string key in _dicParameter.Keys)
            {
                h.Add(key);
            }
            h.Sort(new CompareOrdinal());
            StringBuilder sb = new StringBuilder();
            foreach (string key in h)
            {
                if (_dicParameter[key] != null)
                {
                    // Only values are URL-encoded, so a space becomes "+", while keys are appended
                    // as they are.
                    sb.Append(key).Append("=").Append(HttpUtility.UrlEncode(_dicParameter[key])).Append("&");
                }
            }
            return sb.ToString();
        }

        public string PrepareParametersSign(Dictionary<String, string> _dic)
        {
            var h = new ArrayList();
            foreach (string key in _dic.Keys)
            {
                h.Add(key);
            }
            h.Sort(new CompareOrdinal());
            var sb = new StringBuilder();
            foreach (string key in h)
            {
                if (_dic[key] != null)
                {
                    // Keys and values are joined with no separators. For example, {b="2", a="1"}
                    // gives "a1b2".
                    sb.Append(key).Append(_dic[key]);
                }
            }
            return sb.ToString();
        }


        #region 文本编码实现类
        /// <summary>
        /// 文本编码实现类
        /// </summary>
        internal class CompareOrdinal : IComparer
        {
            public int Compare(object x, object y)
            {
                // The casts assume every item is a string, which holds because only dictionary
                // keys are sorted.
                return string.CompareOrdinal((string)x, (string)y);
            }
        }
        #endregion


        private static StringUtility _core = null;
        /// <summary>
        /// get instance
        /// </summary>
        public static StringUtility Instance
        {
            get
            {
                if (_core == null)
                {
                    lock (_lock)
                    {
                        if (_core == null)
                            _core = new StringUtility();
                    }
                }

                return _core;
            }
        }



    }
}
