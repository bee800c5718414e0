using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace SELDAZO.Common
{
	/// <summary>
	/// 文件帮助类
	/// </summary>
	public static class FileHelper
	{
		/// <summary>
		/// The file's path in the application's base folder.
		/// </summary>
		public static string GetFilePath(string fileName)
		{
			return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, fileName);
		}

		public static bool Exists(string fileName)
		{
			return File.Exists(GetFilePath(fileName));
		}

		/// <summary>
		/// 读文件
		/// </summary>
		public static string ReadFile(string Path)
		{
			return File.ReadAllText(Path);
		}

		/// <summary>
		/// 数据表导出到Execle
		/// </summary>
		public static void TableToExcelForXLS(System.Data.DataTable dt, string file)
		{
			// An Excel 97-2003 workbook: one sheet, a header row of the column names, then a row
			// for each DataRow with each value's text.
			HSSFWorkbook workbook = new HSSFWorkbook();
			ISheet sheet = workbook.CreateSheet("Sheet1");
			IRow header = sheet.CreateRow(0);
			for (int i = 0; i < dt.Columns.Count; i++)
			{
				header.CreateCell(i).SetCellValue(dt.Columns[i].ColumnName);
			}
			for (int r = 0; r < dt.Rows.Count; r++)
			{
				IRow row = sheet.CreateRow(r + 1);
				for (int i = 0; i < dt.Columns.Count; i++)
				{
					row.CreateCell(i).SetCellValue(dt.Rows[r][i].ToString());
				}
			}
			using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
			{
				workbook.Write(fs);
			}
		}
	}
}
