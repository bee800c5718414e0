/*
 * Checks what LoggerHelper and LoggerUtility append to Logs/log.txt under the base directory. Each
 * test tags its messages with a fresh GUID and reads the file from the first line carrying that
 * GUID.
 */
using System;
using System.IO;
using System.Linq;
using SELDAZO.Common;
using Xunit;

namespace SELDAZO.Common.Tests
{
    public class LoggerTests
    {
        private static string[] LogLines(string id)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", "log.txt");
            // FileShare.ReadWrite lets the read succeed even while another handle, such as the
            // logger's, has the file open for writing.
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split('\n').SkipWhile(l => !l.Contains(id)).ToArray();
        }

        [Fact]
        public void EachLogTypeLandsAtItsLevelUnderItsName()
        {
            string id = Guid.NewGuid().ToString("N");
            // Enum.GetValues returns the members in ascending value order. The assertions below
            // therefore expect that order to be FlatLog, ErrorLog, WarnLog, InfoLog, ExceptLog,
            // each at its own level.
            foreach (LogEnum type in Enum.GetValues(typeof(LogEnum)))
                LoggerHelper.Log("订单 " + id, type);
            string[] lines = LogLines(id);
            Assert.Contains(" INFO  FlatLog - 订单 " + id, lines[0]);
            Assert.Contains(" ERROR ErrorLog - 订单 " + id, lines[1]);
            Assert.Contains(" WARN  WarnLog - 订单 " + id, lines[2]);
            Assert.Contains(" INFO  InfoLog - 订单 " + id, lines[3]);
            Assert.Contains(" FATAL ExceptLog - 订单 " + id, lines[4]);
        }

        [Fact]
        public void ExceptionOverloadWritesTypeAndException()
        {
            string id = Guid.NewGuid().ToString("N");
            LoggerUtility.Instance.WriteLog("Printer", new InvalidOperationException("paper out " + id), "PrintError " + id, (int)LogEnum.ExceptLog);
            string[] lines = LogLines(id);
            Assert.Contains(" FATAL Printer - PrintError " + id, lines[0]);
            // The exception's type and message are expected on the line right after the header
            // line.
            Assert.Contains("System.InvalidOperationException: paper out " + id, lines[1]);
        }
    }
}
