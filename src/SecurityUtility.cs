/*
 * Provides a lazily created singleton whose single method hashes a string with MD5 and returns it
 * as hex text.
 */
using System.Security.Cryptography;
using System.Net.Mail;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Management;

namespace SELDAZO.Common
{
	public class SecurityUtility
	{
		private static readonly object _lock = new object();

		private static SecurityUtility _instance;

		private SecurityUtility()
		{
		}

		public static SecurityUtility Instance
		{
			get
			{
				if (_instance == null)
				{
					lock (_lock)
					{
						if (_instance == null)
						{
							_instance = new SecurityUtility();
						}
					}
				}
				return _instance;
			}
		}

		public string GetMD5Hash(string input)
		{
			// 32 lower-case hex digits of the MD5 of the UTF-8 bytes.
			using (MD5 md5 = MD5.Create())
			{
				byte[] hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));
				// For example, "abc" gives 900150983cd24fb0d6963f7d28e17f72 once BitConverter's
				// dashes are removed and the letters lowered.
				return System.BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
			}
		}
	}
}
