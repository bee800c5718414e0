using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using SELDAZO.Common;
using Xunit;

namespace SELDAZO.Common.Tests
{
    public class WebTests
    {
        [Fact]
        public void GetLanPublicIPGivesTheJsonObjectWithTheCallersAddress()
        {
            Assert.Equal("{\"cip\": \"127.0.0.1\"}", ComputerUtility.Instance.GetLanPublicIP());
        }

        [Fact]
        public void GetLanInternetStatusGivesThePageAndNothingWhenOffline()
        {
            Assert.Contains("<html>", ComputerUtility.Instance.GetLanInternetStatus());
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            try
            {
                Assert.Equal("", ComputerUtility.Instance.GetLanInternetStatus());
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void InitDateHandsSetLocalTimeTheNetworkTime()
        {
            string log = Environment.GetEnvironmentVariable("WIN32_STUB_LOG") ?? "/tmp/win32-stub.log";
            // Deleting the log first makes sure the SetLocalTime line read below comes from this
            // call.
            File.Delete(log);
            CommonUtility.Instance.InitDate();
            string line = File.ReadAllLines(log).Last(l => l.StartsWith("SetLocalTime "));
            // Substring(13) skips "SetLocalTime " (12 letters and a space). The range lets the set
            // time be up to 1 s ahead of now or 5 s behind it.
            DateTime set = DateTime.ParseExact(line.Substring(13), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            Assert.InRange((DateTime.Now - set).TotalSeconds, -1, 5);
        }
    }
}
