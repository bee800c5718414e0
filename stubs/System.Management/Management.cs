// Stand-in for WMI, the Windows service behind System.Management. It answers the classes that
// ComputerUtility asks for from what this machine reports (/proc, /sys and its network interfaces).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace System.Management
{
	public class PropertyData
	{
		public object Value { get; set; }
	}

	public class PropertyDataCollection : Dictionary<string, PropertyData>
	{
	}

	public class ManagementObject
	{
		public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

		/// <summary>
		/// A property that was never set throws KeyNotFoundException in this stub, while
		/// System.Management throws ManagementException for an unknown property name.
		/// </summary>
		public object this[string propertyName] => Properties[propertyName].Value;

		internal ManagementObject With(string name, object value)
		{
			Properties[name] = new PropertyData { Value = value };
			return this;
		}
	}

	public class ManagementObjectCollection : IEnumerable
	{
		private readonly List<ManagementObject> _objects;

		internal ManagementObjectCollection(List<ManagementObject> objects)
		{
			_objects = objects;
		}

		public IEnumerator GetEnumerator() => _objects.GetEnumerator();
	}

	public class ManagementClass
	{
		private readonly string _path;

		public ManagementClass(string path)
		{
			_path = path;
		}

		public ManagementObjectCollection GetInstances()
		{
			var objects = new List<ManagementObject>();
			// A class name outside this switch gives an empty collection in this stub, whereas WMI
			// rejects an invalid class with a ManagementException.
			switch (_path)
			{
				case "Win32_Processor":
					objects.Add(new ManagementObject().With("ProcessorId", ProcessorId()));
					break;
				case "Win32_DiskDrive":
					foreach (var disk in new DirectoryInfo("/sys/block").GetDirectories())
					{
						if (disk.Name.StartsWith("loop") || disk.Name.StartsWith("ram") || disk.Name.StartsWith("zram"))
							continue;
						string model = Path.Combine(disk.FullName, "device", "model");
						objects.Add(new ManagementObject().With("Model", File.Exists(model) ? File.ReadAllText(model).Trim() : disk.Name));
					}
					break;
				case "Win32_NetworkAdapterConfiguration":
					foreach (var ni in NetworkInterface.GetAllNetworkInterfaces())
					{
						if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
							continue;
						string[] addresses = ni.GetIPProperties().UnicastAddresses.Select(a => a.Address)
							.OrderBy(a => a.AddressFamily != AddressFamily.InterNetwork).Select(a => a.ToString()).ToArray();
						objects.Add(new ManagementObject()
							.With("IPEnabled", ni.OperationalStatus == OperationalStatus.Up && addresses.Length > 0)
							.With("IpAddress", addresses)
							.With("MacAddress", string.Join(":", ni.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")))));
					}
					break;
				case "Win32_ComputerSystem":
					string kb = File.ReadAllLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:")).Split(' ').Reverse().Skip(1).First();
					objects.Add(new ManagementObject()
						.With("UserName", Environment.MachineName + "\\" + Environment.UserName)
						.With("SystemType", RuntimeInformation.OSArchitecture.ToString().ToUpperInvariant().Replace("X64", "x64") + "-based PC")
						.With("TotalPhysicalMemory", ulong.Parse(kb) * 1024));
					break;
			}
			return new ManagementObjectCollection(objects);
		}

		/// <summary>
		/// x86 gives the CPUID signature (family, model, stepping); Arm gives the main ID register
		/// (implementer, variant, part, revision).
		/// </summary>
		private static string ProcessorId()
		{
			var info = new Dictionary<string, int>();
			foreach (string line in File.ReadAllLines("/proc/cpuinfo").TakeWhile(l => l.Trim() != ""))
			{
				string[] pair = line.Split(':');
				int value;
				string text = pair.Length == 2 ? pair[1].Trim() : "";
				if (text.StartsWith("0x") ? int.TryParse(text.Substring(2), Globalization.NumberStyles.HexNumber, null, out value) : int.TryParse(text, out value))
					info[pair[0].Trim()] = value;
			}
			if (info.ContainsKey("CPU implementer"))
				return (info["CPU implementer"] << 24 | info["CPU variant"] << 20 | 0xF << 16 | info["CPU part"] << 4 | info["CPU revision"]).ToString("X8");
			int family = info["cpu family"], model = info["model"];
			// This yields 8 hex digits; the real Win32_Processor ProcessorId on x86 has 16, with
			// the CPUID feature flags ahead of the signature.
			return (Math.Max(family - 15, 0) << 20 | (model >> 4) << 16 | Math.Min(family, 15) << 8 | (model & 0xF) << 4 | info["stepping"]).ToString("X8");
		}
	}
}
