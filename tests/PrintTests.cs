/*
 * Checks ESCPrint's raw printing by reading back what reached each printer as a .prn file under
 * PRINTER_OUT (default /tmp/printers). It also covers the printer list, PrintStrAlign's column
 * padding and cutting, and APIClass.GetShortPathName.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using SELDAZO.Common;
using Xunit;

namespace SELDAZO.Common.Tests
{
    public class PrintTests
    {
        /// <summary>
        /// Waits for the printer stand-in to have received text on printer.
        /// </summary>
        private static bool Printed(string printer, string text)
        {
            string file = Path.Combine(Environment.GetEnvironmentVariable("PRINTER_OUT") ?? "/tmp/printers", printer + ".prn");
            // Polls every 100 ms up to 300 times, about 30 seconds, because output may land after
            // the print calls return. The Sleep sits in the loop's step, so the first check
            // happens at once.
            for (int i = 0; i < 300; i++, Thread.Sleep(100))
            {
                // The whole file is read each time and matched with Contains, so earlier jobs
                // already in the file do not prevent a match.
                if (File.Exists(file) && Encoding.UTF8.GetString(File.ReadAllBytes(file)).Contains(text))
                    return true;
            }
            return false;
        }

        [Fact]
        public void BytesStringAndFileReachThePrinterWhole()
        {
            string id = Guid.NewGuid().ToString("N");
            Assert.True(ESCPrint.Open("Receipt58"));
            Assert.True(ESCPrint.SendByteToPrinter(new byte[] { 0x1B, 0x40 }));
            Assert.True(ESCPrint.SendStringToPrinter("小票 " + id + "\n"));
            Assert.True(ESCPrint.EndPage());
            Assert.True(ESCPrint.EndDoc());
            ESCPrint.Close();
            // The expected text is the byte send and the string send joined, so they must arrive
            // in order with nothing between them.
            Assert.True(Printed("Receipt58", "\x1B@小票 " + id + "\n"));

            string file = Path.GetTempFileName();
            // The 100000-character body checks that a large file arrives whole, not only its first
            // chunk.
            File.WriteAllText(file, "file " + id + new string('x', 100000) + "end");
            Assert.True(ESCPrint.SendFileToPrinter("Kitchen80", file));
            Assert.True(Printed("Kitchen80", File.ReadAllText(file)));
            File.Delete(file);

            Assert.False(ESCPrint.Open("NoSuchPrinter"));
            Assert.False(ESCPrint.SendFileToPrinter("NoSuchPrinter", file));
        }

        [Fact]
        public void GetPrinterListListsTheQueues()
        {
            var printers = ComputerUtility.Instance.GetPrinterList();
            Assert.Contains("Receipt58", printers);
            Assert.Contains("Kitchen80", printers);
        }

        [Fact]
        public void PrintStrAlignCountsWideCharactersTwiceAndPadsOrCuts()
        {
            // 饭 counts as two columns, so "ab饭" uses 4 of 6. Left adds two spaces after it, Right
            // puts them first, and Center puts one on each side.
            Assert.Equal("ab饭  ", PrintHelper.PrintStrAlign("ab饭", 6, TextAlign.Left));
            Assert.Equal("  ab饭", PrintHelper.PrintStrAlign("ab饭", 6, TextAlign.Right));
            Assert.Equal(" ab饭 ", PrintHelper.PrintStrAlign("ab饭", 6, TextAlign.Center));
            // Half-width katakana count one column each, so two of them use 2 of 3 columns and one
            // space pads the rest.
            Assert.Equal("ｱｲ ", PrintHelper.PrintStrAlign("ｱｲ", 3, TextAlign.Left));
            // a and 饭 use 3 of the 4 columns, and adding 菜 would make 5. So 菜 is dropped and one
            // space pads the result to 4.
            Assert.Equal("a饭 ", PrintHelper.PrintStrAlign("a饭菜", 4, TextAlign.Left));
        }

        [Fact]
        public void GetShortPathNameWritesAnExistingPathAndGivesZeroForAMissingOne()
        {
            string path = Path.GetTempPath();
            var shortPath = new StringBuilder(260);
            // Here the short form of an existing path equals the input, so the return value is its
            // length and the buffer holds it unchanged.
            Assert.Equal(path.Length, APIClass.GetShortPathName(path, shortPath, 260));
            Assert.Equal(path, shortPath.ToString());
            Assert.Equal(0, APIClass.GetShortPathName(path + "missing-" + Guid.NewGuid(), new StringBuilder(260), 260));
        }
    }
}
