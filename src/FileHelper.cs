using System.IO;

namespace SELDAZO.Common
{
	/// <summary>
	/// 文件帮助类
	/// </summary>
	public static class FileHelper
	{
		public static string GetFilePath(string fileName)
		{
			return null;
		}

		public static bool Exists(string fileName)
		{
			return true;
		}

		/// <summary>
		/// 读文件
		/// </summary>
		public static string ReadFile(string Path)
		{
			return null;
		}

		/// <summary>
		/// 数据表导出到Execle
		/// </summary>
		public static void TableToExcelForXLS(System.Data.DataTable dt, string file)
		{
		}
	}
}
