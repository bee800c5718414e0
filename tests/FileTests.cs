/*
 * Tests SecurityUtility's MD5 digest of text and FileHelper's file handling. The file tests cover
 * looking up names relative to the application's base directory, reading a file back, and
 * exporting a DataTable to an .xls sheet that NPOI then reopens.
 */
using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using SELDAZO.Common;
using Xunit;

namespace SELDAZO.Common.Tests
{
    public class FileTests
    {
        [Fact]
        public void GetMD5HashGivesHexDigitsOfUtf8Bytes()
        {
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", SecurityUtility.Instance.GetMD5Hash(""));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", SecurityUtility.Instance.GetMD5Hash("abc"));
            // Only this non-ASCII case ties the digest to UTF-8 bytes. The two ASCII inputs give
            // the same bytes under any ASCII-compatible encoding.
            Assert.Equal("57239d10037894d9c949bc581f6b19b9", SecurityUtility.Instance.GetMD5Hash("小票"));
        }

        [Fact]
        public void FilesInTheBaseFolderAreFoundAndRead()
        {
            // A GUID in the name makes sure the file does not exist before the test and cannot
            // clash with another run.
            string name = "file-" + Guid.NewGuid() + ".txt";
            string path = FileHelper.GetFilePath(name);
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), path);
            Assert.False(FileHelper.Exists(name));
            File.WriteAllText(path, "外卖 order");
            Assert.True(FileHelper.Exists(name));
            Assert.Equal("外卖 order", FileHelper.ReadFile(path));
            File.Delete(path);
        }

        [Fact]
        public void TableToExcelForXLSWritesHeaderAndRows()
        {
            var dt = new DataTable();
            dt.Columns.Add("菜名");
            dt.Columns.Add("Count", typeof(int));
            dt.Rows.Add("宫保鸡丁", 2);
            dt.Rows.Add("Rice", 1);
            string file = Path.GetTempFileName();
            FileHelper.TableToExcelForXLS(dt, file);
            using (var fs = File.OpenRead(file))
            {
                var sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                // LastRowNum is zero-based, so 2 means the header row plus both data rows.
                Assert.Equal(2, sheet.LastRowNum);
                Assert.Equal("菜名", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("Count", sheet.GetRow(0).GetCell(1).StringCellValue);
                Assert.Equal("宫保鸡丁", sheet.GetRow(1).GetCell(0).StringCellValue);
                // The int column comes back as a string cell holding "2", so the export writes
                // this number as text.
                Assert.Equal("2", sheet.GetRow(1).GetCell(1).StringCellValue);
                Assert.Equal("Rice", sheet.GetRow(2).GetCell(0).StringCellValue);
            }
            File.Delete(file);
        }
    }
}
