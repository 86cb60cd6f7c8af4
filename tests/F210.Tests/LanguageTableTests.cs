using System;
using System.IO;
using System.Runtime.Serialization;
using F210_;
using Xunit;

namespace F210.Tests
{
    public class LanguageTableTests
    {
        // FormMain.XmlLoad reads proPath + "Language.xls"; row 0 names the languages for the
        // language menu and GetLanguageCell reads row n of a language column.
        [Fact]
        public void LanguageTableGivesEnglishAndChineseTextByRow()
        {
            var dt = FormMain.ReadExcelToDataTable(FormMain.proPath + "Language.xls");

            Assert.Equal("English", dt.Rows[0][1]);
            Assert.Equal("China Sim", dt.Rows[0][2]);
            Assert.Equal("File", dt.Rows[1]["English"]);
            Assert.Equal("OTDR测试报告", dt.Rows[223]["China Sim"]);
            // Rows that no code uses must still exist, or the rows after them move up.
            Assert.Equal("回波损耗", dt.Rows[349]["China Sim"]);
        }

        // The language is saved on close (UpdateConfig) and read on the next start (GetConfigValue).
        [Fact]
        public void ChosenLanguageIsReadBackOnNextStart()
        {
            string shipped = FormMain.proPath;
            string dir = Path.Combine(Path.GetTempPath(), "F210Lang" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(shipped + "LanguageConfig.xml", Path.Combine(dir, "LanguageConfig.xml"));
            var form = (FormMain)FormatterServices.GetUninitializedObject(typeof(FormMain));
            GC.SuppressFinalize(form);
            FormMain.proPath = dir + Path.DirectorySeparatorChar;
            try
            {
                Assert.Equal("English", form.GetConfigValue("LanguageConfig.xml", "Language"));
                form.UpdateConfig("Language", "China Sim", "LanguageConfig.xml");
                Assert.Equal("China Sim", form.GetConfigValue("LanguageConfig.xml", "Language"));
            }
            finally
            {
                FormMain.proPath = shipped;
                Directory.Delete(dir, true);
            }
        }
    }
}
