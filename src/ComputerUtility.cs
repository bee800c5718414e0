/*
 * Reads hardware and identity details from WMI classes, checks outward connectivity with plain
 * HTTP GETs, and lists installed printers, returning everything as strings. Each WMI method
 * enumerates a class's instances and either stops at the first match or keeps overwriting its
 * result, so the last instance wins. The HTTP methods swallow every exception and return an empty
 * string, closing reader and response in finally. The private constructor leaves Instance, guarded
 * by _lock, as the only way to get an object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Management;
using System.Text.RegularExpressions;
using System.Web;
using System.IO;
using System.Net;

namespace SELDAZO.Common
{
    /// <summary>
    /// 机器信息
    /// </summary>
    public class ComputerUtility
    {
        private static readonly object _lock = new object();

        private ComputerUtility()
        {
        }

        public  string GetCpuID()
        {
            string cpuInfo = "";
            ManagementClass mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // The collection is never empty-checked. An empty one returns "", and otherwise
                // the first instance sets cpuInfo and the break ends the loop, so only the first
                // processor's ProcessorId is returned.
                if (cpuInfo == "")
                {
                    //Get only the first CPU's ID
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                    break;
                }
            }
            return cpuInfo;
        }
        /// <summary>
        /// 获取MAC地址
        /// </summary>
        /// <returns></returns>
        public  string GetMacAddress()
        {
            string mac = "";
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // Only the first adapter in WMI enumeration order with IPEnabled true is used. If
                // no adapter qualifies, the result stays "".
                if ((bool)mo["IPEnabled"] == true)
                {
                    mac = mo["MacAddress"].ToString();
                    break;
                }
            }
            return mac;
        }
        /// <summary>
        /// 获取硬盘序列号
        /// </summary>
        /// <returns></returns>
        public  string GetDiskID()
        {
            String HDid = "";
            ManagementClass mc = new ManagementClass("Win32_DiskDrive");
            ManagementObjectCollection moc = mc.GetInstances();
            // The loop has no break, so with several drives the Model of the last one enumerated
            // is returned. Despite the method name, the value comes from the Model property.
            foreach (ManagementObject mo in moc)
            {
                HDid = (string)mo.Properties["Model"].Value;
            }
            moc = null;
            mc = null;
            return HDid;
        }
        /// <summary>
        /// 获取本机IP
        /// </summary>
        /// <returns></returns>
        public string GetIPAddress()
        {
            string st = "";
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if ((bool)mo["IPEnabled"] == true)
                {
                    // IpAddress holds every address bound to the adapter. Only its first entry,
                    // from the first IP-enabled adapter, is returned.
                    System.Array ar = (System.Array)mo.Properties["IpAddress"].Value;
                    st = ar.GetValue(0).ToString();
                    break;
                }
            }
            return st;
        }
        /// <summary>
        /// 获取用户名
        /// </summary>
        /// <returns></returns>
        public  string GetUserName()
        {
            // The lookbehind matches everything after the first backslash. For example,
            // "WORKGROUP\alice" gives "alice", and a name with no backslash gives "".
            Regex reg = new Regex(@"(?i)(?<=\\)(.+)");
            string st = "";
            ManagementClass mc = new ManagementClass("Win32_ComputerSystem");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                st = mo["UserName"].ToString();
                st = reg.Match(st).Value;
            }
            return st;
        }
        /// <summary>
        /// 获取计算机名
        /// </summary>
        /// <returns></returns>
        public  string GetComputerName()
        {
            return System.Environment.MachineName;
        }
        /// <summary>
        /// 获取操作系统类型
        /// </summary>
        /// <returns></returns>
        public  string GetSystemType()
        {
            string st = "";
            ManagementClass mc = new ManagementClass("Win32_ComputerSystem");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                st = mo["SystemType"].ToString();
            }
            return st;
        }
        /// <summary>
        /// 获取物理内存
        /// </summary>
        /// <returns></returns>
        public  string GetTotalPhysicalMemory()
        {
            string st = "";
            ManagementClass mc = new ManagementClass("Win32_ComputerSystem");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // The raw property value is turned into a string unchanged, with no unit
                // conversion or formatting.
                st = mo["TotalPhysicalMemory"].ToString();
            }
            return st;
        }
        public  string GetLanPublicIP()
        {
            string str = "";
            HttpWebResponse response = null;
            StreamReader reader = null;
            try
            {
                var request = WebRequest.Create("http://pv.sohu.com/cityjson?ie=utf-8") as HttpWebRequest;
                response = request.GetResponse() as HttpWebResponse;
                reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                string strResult = reader.ReadToEnd();
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    // This keeps the text from the first '{' and then drops the final character. A
                    // body like v = {"a":1}; becomes {"a":1}. A body with no '{' makes IndexOf
                    // return -1, so Substring throws and the method returns "".
                    strResult = strResult.Substring(strResult.IndexOf("{"));
                    strResult = strResult.Substring(0, strResult.Length - 1);
                }

                // Any network or parsing failure skips this assignment, leaving str as "".
                str = strResult;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Reader and response are closed even after an exception, so a failed request does
                // not hold the connection.
                if (reader != null)
                    reader.Close();
                if (response != null)
                    response.Close();
            }
            return str;
        }

        public string GetLanInternetStatus()
        {
            HttpWebResponse response = null;
            StreamReader reader = null;
            string str = "";
            try
            {
                var request = WebRequest.Create("http://www.baidu.com") as HttpWebRequest;
                response = request.GetResponse() as HttpWebResponse;
                reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                string strResult = reader.ReadToEnd();

                // The whole page body is returned. A non-empty result means the request and read
                // succeeded, and any failure yields "".
                str = strResult;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (response != null)
                    response.Close();
            }
            return str;
        }

        /// <summary>
        /// 获取打印机列表
        /// </summary>
        /// <returns></returns>
        public  List<string> GetPrinterList()
        {
            List<string> printerList = new List<string>();

            // Names are added in the order InstalledPrinters yields them. With no printers
            // installed the list is empty, not null.
            foreach (string fPrinterName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                printerList.Add(fPrinterName);
            }
            return printerList;
        }


        private static ComputerUtility _base = null;
        /// <summary>
        /// 单实例化
        /// </summary>
        public static ComputerUtility Instance
        {
            get
            {
                // This is the same double-checked locking as in the other utility classes: a cheap
                // test outside the lock and a second test inside it, so only one instance is ever
                // created.
                if (_base == null)
                {
                    lock (_lock)
                    {
                        if (_base == null)
                            _base = new ComputerUtility();
                    }
                }

                return _base;
            }
        }
    }
}
