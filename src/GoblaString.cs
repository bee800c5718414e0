/*
 * Keeps application-wide state in static members that any code can read or replace: per-platform
 * cookie containers and login flags, account fields, printer and receipt settings, and service
 * strings. The static constructor gives most of them a starting value before the class is first
 * touched. Several strings come from Runtime2.CoreUtilities.DecryptString, and DBString is built
 * from the base folder. WeiXin, Mobile, WWW and TDD_sessionKey are never set there, so they stay
 * null until assigned.
 */
using System;
using System.Net;

namespace SELDAZO.Common
{
	public static class GoblaString
	{
		/// <summary>
		/// These two are plain public fields, unlike the properties below. The static constructor
		/// fills both.
		/// </summary>
		public static string EncryptionMethod;

		public static string key;

		static GoblaString()
		{
			// Each platform gets its own container. Replacing one through its setter leaves the
			// others and their cookies as they were.
			Cookie_meituan = new CookieContainer();
			Cookie_eleme = new CookieContainer();
			Cookie_baidu = new CookieContainer();
			TDD_url = Runtime2.CoreUtilities.DecryptString(164);
			TDD_appkey = Runtime2.CoreUtilities.DecryptString(240);
			TDD_appsecret = Runtime2.CoreUtilities.DecryptString(260);
			// The store id stays zero until some caller assigns a real one.
			TDD_storeId = 0L;
			Login_eleme = false;
			Login_baidu = false;
			Login_meituan = false;
			Model_MeiTuan_Login = new LL.Model.Login_MeiTuan();
			PrinterName = string.Empty;
			Receipt_T = string.Empty;
			Receipt_W = string.Empty;
			UpdateUrl = Runtime2.CoreUtilities.DecryptString(328);
			ServiceUrl = Runtime2.CoreUtilities.DecryptString(426);
			IsLogin = false;
			Rememb = false;
			AutoLogin = false;
			username = string.Empty;
			Phone = string.Empty;
			userpwd = string.Empty;
			token = string.Empty;
			EncryptionMethod = Runtime2.CoreUtilities.DecryptString(494);
			key = Runtime2.CoreUtilities.DecryptString(514);
			AppTitle = string.Empty;
			lastOrderId = Runtime2.CoreUtilities.DecryptString(582);
			// string.Format inserts the application's base folder into the format string. If that
			// format is malformed, the throw happens inside the static constructor, and the whole
			// type then fails to initialise.
			DBString = string.Format(Runtime2.CoreUtilities.DecryptString(588), AppDomain.CurrentDomain.BaseDirectory);
			ShopName = string.Empty;
			RefreshTime = 55000;
			ModeOfDistribution = false;
			// PrinterOK starts true, while every login flag above starts false.
			PrinterOK = true;
		}

		public static CookieContainer Cookie_meituan
		{
			get;
			set;
		}

		public static CookieContainer Cookie_eleme
		{
			get;
			set;
		}

		public static CookieContainer Cookie_baidu
		{
			get;
			set;
		}

		public static string WeiXin
		{
			get;
			set;
		}

		public static string Mobile
		{
			get;
			set;
		}

		public static string WWW
		{
			get;
			set;
		}

		public static string TDD_url
		{
			get;
			set;
		}

		public static string TDD_appkey
		{
			get;
			set;
		}

		public static string TDD_appsecret
		{
			get;
			set;
		}

		/// <summary>
		/// This property has no starting value in the constructor, so it reads null until a session
		/// key is stored.
		/// </summary>
		public static string TDD_sessionKey
		{
			get;
			set;
		}

		public static long TDD_storeId
		{
			get;
			set;
		}

		public static bool Login_eleme
		{
			get;
			set;
		}

		public static bool Login_baidu
		{
			get;
			set;
		}

		public static bool Login_meituan
		{
			get;
			set;
		}

		public static LL.Model.Login_MeiTuan Model_MeiTuan_Login
		{
			get;
			set;
		}

		public static string PrinterName
		{
			get;
			set;
		}

		public static string Receipt_T
		{
			get;
			set;
		}

		public static string Receipt_W
		{
			get;
			set;
		}

		public static string UpdateUrl
		{
			get;
			set;
		}

		public static string ServiceUrl
		{
			get;
			set;
		}

		/// <summary>
		/// Nothing in this class keeps IsLogin in step with Login_eleme, Login_baidu or
		/// Login_meituan; callers set each one separately.
		/// </summary>
		public static bool IsLogin
		{
			get;
			set;
		}

		public static bool Rememb
		{
			get;
			set;
		}

		public static bool AutoLogin
		{
			get;
			set;
		}

		public static string username
		{
			get;
			set;
		}

		public static string Phone
		{
			get;
			set;
		}

		public static string userpwd
		{
			get;
			set;
		}

		public static string token
		{
			get;
			set;
		}

		public static string AppTitle
		{
			get;
			set;
		}

		public static string lastOrderId
		{
			get;
			set;
		}

		public static string DBString
		{
			get;
			set;
		}

		public static string ShopName
		{
			get;
			set;
		}

		public static int RefreshTime
		{
			get;
			set;
		}

		public static bool ModeOfDistribution
		{
			get;
			set;
		}

		public static bool PrinterOK
		{
			get;
			set;
		}
	}
}
