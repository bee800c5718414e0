/*
 * Checks that ComputerUtility's machine queries agree with what the test reads itself from
 * /proc/meminfo, the network interfaces and the environment. It expects memory in bytes and an IP
 * and MAC address belonging to an interface that is up, not loopback and has addresses. It also
 * expects the machine name, an eight-digit upper-case hex CPU ID, a non-empty disk ID and a system
 * type ending in "-based PC".
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using SELDAZO.Common;
using Xunit;

namespace SELDAZO.Common.Tests
{
    public class ComputerUtilityTests
    {
        [Fact]
        public void MachineInformationMatchesThisMachine()
        {
            var c = ComputerUtility.Instance;
            // The first /proc/meminfo line is MemTotal. Splitting on single spaces and taking the
            // second item from the end skips the trailing unit and leaves the kilobyte count.
            string kb = File.ReadAllLines("/proc/meminfo")[0].Split(' ').Reverse().ElementAt(1);
            Assert.Equal((ulong.Parse(kb) * 1024).ToString(), c.GetTotalPhysicalMemory());
            var up = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                && n.OperationalStatus == OperationalStatus.Up && n.GetIPProperties().UnicastAddresses.Count > 0).ToList();
            Assert.Contains(c.GetIPAddress(), up.SelectMany(n => n.GetIPProperties().UnicastAddresses.Select(a => a.Address.ToString())));
            // PhysicalAddress.ToString gives the hex digits with no separators, so the colons are
            // removed before comparing.
            Assert.Contains(c.GetMacAddress().Replace(":", ""), up.Select(n => n.GetPhysicalAddress().ToString()));
            Assert.Equal(Environment.MachineName, c.GetComputerName());
            Assert.Matches("^[0-9A-F]{8}$", c.GetCpuID());
            Assert.NotEqual("", c.GetDiskID());
            Assert.EndsWith("-based PC", c.GetSystemType());
        }

        [Fact]
        public void GetUserNameKeepsThePartAfterTheBackslash()
        {
            Assert.Equal(Environment.UserName, ComputerUtility.Instance.GetUserName());
        }
    }
}
