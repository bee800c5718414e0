using System;
using System.Runtime.InteropServices;

namespace SELDAZO.Common
{
   /// <summary>
   /// Every method shares the one static printer handle, so a second Open replaces the handle of
   /// the first. Expected order is Open, byte sends, EndPage, EndDoc, Close.
   /// </summary>
   public  class ESCPrint
    {
        private static IntPtr _hPrinter = IntPtr.Zero;

        /// <summary>
        /// The A entry point takes the printer name as an ANSI string.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);

        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// Level 1 tells the spooler that di has the DOC_INFO_1 layout declared in DOCINFOA.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount, out Int32 dwWritten);
        /// <summary>
        /// Field order must match the native DOC_INFO_1 structure: document name, output file, data
        /// type.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class DOCINFOA
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDocName;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pOutputFile;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDataType;
        }

        #region 方法
        /// <summary>
        /// 发送打印口令
        /// </summary>
        /// <param name="szPrinterName"></param>
        /// <returns></returns>
        public static bool Open(string szPrinterName)
        {
            DOCINFOA di = new DOCINFOA();
            bool bSuccess = false; // Assume failure unless you specifically succeed.

            di.pDocName = "My C#.NET RAW Document";
            // RAW makes the spooler pass the bytes to the printer without driver rendering, so
            // printer command bytes arrive unchanged. pOutputFile stays null, so output goes to
            // the printer.
            di.pDataType = "RAW";

            // Each stage runs only if the one before succeeded, and false does not say which stage
            // stopped. If OpenPrinter succeeded, _hPrinter already holds that handle, so Close
            // still applies.
            if (OpenPrinter(szPrinterName.Normalize(), out _hPrinter, IntPtr.Zero))
            {
                if (StartDocPrinter(_hPrinter, 1, di))
                {
                    if (StartPagePrinter(_hPrinter))
                    {
                        bSuccess = true;
                    }
                }
            }

            return bSuccess;
        }
        /// <summary>
        /// 开始页面
        /// </summary>
        /// <returns></returns>
        public static bool StartPage()
        {
            // Starts another page inside the document that Open or StartDoc began.
            return StartPagePrinter(_hPrinter);
        }
        /// <summary>
        /// 写结束页面
        /// </summary>
        /// <returns></returns>
        public static bool EndPage()
        {
            return EndPagePrinter(_hPrinter);
        }
        /// <summary>
        /// 起始文档
        /// </summary>
        /// <returns></returns>
        public static bool StartDoc()
        {
            DOCINFOA di = new DOCINFOA();
            di.pDocName = "My C#.NET RAW Document";
            di.pDataType = "RAW";
            // Uses the same document settings as Open. This begins a new document on the handle
            // that is still open after EndDoc.
            return StartDocPrinter(_hPrinter, 1, di);

        }
        /// <summary>
        /// 结束文档
        /// </summary>
        /// <returns></returns>
        public static bool EndDoc()
        {
            return EndDocPrinter(_hPrinter);
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public static void Close()
        {
            // The return value is ignored and _hPrinter keeps its value, so Open must run again
            // before any other call.
            ClosePrinter(_hPrinter);
        }
        /// <summary>
        /// 发送字节
        /// </summary>
        /// <param name="pBytes"></param>
        /// <param name="dwCount"></param>
        /// <returns></returns>
        public static bool SendBytesToPrinter(IntPtr pBytes, int dwCount)
        {
            int dwWritten = 0;

            // Write the data to the printer.
            bool bSuccess = WritePrinter(_hPrinter, pBytes, dwCount, out dwWritten);

            return bSuccess;
        }
        /// <summary>
        /// 发送文件
        /// </summary>
        /// <param name="szPrinterName"></param>
        /// <param name="szFileName"></param>
        /// <returns></returns>
        public static bool SendFileToPrinter(string szPrinterName, string szFileName)
        {
            bool success = false;
            // The whole file is one document on the named printer.
            if (Open(szPrinterName))
            {
                success = SendByteToPrinter(System.IO.File.ReadAllBytes(szFileName));
                success = EndPage() && success;
                success = EndDoc() && success;
            }
            Close();
            return success;
        }
        /// <summary>
        /// 发送字符串
        /// </summary>
        /// <param name="szString"></param>
        /// <returns></returns>
        public static bool SendStringToPrinter(string szString)
        {
            // The text goes to the printer that Open opened, in the system's default encoding.
            return SendByteToPrinter(System.Text.Encoding.Default.GetBytes(szString));
        }

        /// <summary>
        /// 发送字节数组
        /// </summary>
        /// <param name="Bytes"></param>
        /// <returns></returns>
        public static bool SendByteToPrinter(byte[] Bytes)
        {
            // WritePrinter takes a raw pointer, so the array is copied into CoTaskMem, which is
            // freed once the send returns. A null array throws here.
            var nLength = Bytes.Length;
            // Allocate some unmanaged memory for those bytes.
            IntPtr ptrUnmanagedBytes = Marshal.AllocCoTaskMem(nLength);
            // Copy the managed byte array into the unmanaged array.
            Marshal.Copy(Bytes, 0, ptrUnmanagedBytes, nLength);
            // Send the unmanaged bytes to the printer.
            var success = SendBytesToPrinter(ptrUnmanagedBytes, nLength);
            // Free the unmanaged memory that you allocated earlier.
            Marshal.FreeCoTaskMem(ptrUnmanagedBytes);
            return success;
        }
        #endregion
    }
}
