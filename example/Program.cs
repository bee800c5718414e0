/*
 * Builds one receipt string from printer control codes and aligned text columns, then prints it on
 * the printer named by the first argument (Receipt58 when none is given). Printing goes through
 * ESCPrint in the order Open, send, EndPage, EndDoc, Close, and the program returns 0 only when
 * each of those printing steps reports success.
 */
using System;
using System.IO;
using SELDAZO.Common;

namespace ReceiptExample
{
    /// <summary>
    /// Prints a small receipt on the printer named on the command line.
    /// </summary>
    internal class Program
    {
        private static int Main(string[] args)
        {
            string printer = args.Length > 0 ? args[0] : "Receipt58";
            if (!ESCPrint.Open(printer))
            {
                Console.WriteLine("Printer not found: " + printer);
                ESCPrint.Close();
                return 1;
            }
            // Each item row is a 24-column left-aligned name plus an 8-column right-aligned price,
            // so it fills the same 32 columns as the centred title and the total.
            string receipt = "\x1B@" + PrintHelper.PrintStrAlign("外卖小票", 32, TextAlign.Center) + "\n"
                + PrintHelper.PrintStrAlign("宫保鸡丁 x1", 24, TextAlign.Left) + PrintHelper.PrintStrAlign("28.00", 8, TextAlign.Right) + "\n"
                + PrintHelper.PrintStrAlign("米饭 x2", 24, TextAlign.Left) + PrintHelper.PrintStrAlign("4.00", 8, TextAlign.Right) + "\n"
                + PrintHelper.PrintStrAlign("合计 32.00", 32, TextAlign.Right) + "\n\n\n\x1DV\x01";
            // The single & evaluates all three calls even after one fails, so the page and the
            // document are still ended before Close.
            bool printed = ESCPrint.SendStringToPrinter(receipt) & ESCPrint.EndPage() & ESCPrint.EndDoc();
            ESCPrint.Close();
            Console.WriteLine(printed ? "Sent to " + printer + "; the printer stand-in keeps it in "
                + Path.Combine(Environment.GetEnvironmentVariable("PRINTER_OUT") ?? "/tmp/printers", printer + ".prn") : "Printing failed");
            return printed ? 0 : 1;
        }
    }
}
