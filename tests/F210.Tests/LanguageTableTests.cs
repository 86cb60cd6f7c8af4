using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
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

        // Choosing a language in the menu (tsmi_Click, the entry's text is the column name)
        // relabels the menus and toolbar tooltips from the table.
        [Fact]
        public void ChoosingChinaSimRelabelsMenusAndTooltips()
        {
            const BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic;
            using (var form = new FormMain())
            {
                typeof(FormMain).GetMethod("XmlLoad", any).Invoke(form, new object[] { "Language.xls" });
                typeof(FormMain).GetMethod("tsmi_Click", any).Invoke(form, new object[] { new ToolStripMenuItem("China Sim"), EventArgs.Empty });

                Assert.Equal("文件", ((ToolStripMenuItem)typeof(FormMain).GetField("文件ToolStripMenuItem", any).GetValue(form)).Text);
                Assert.Equal("执行自动搜索", ((ToolStripButton)typeof(FormMain).GetField("toolStripbtnAutoSearch", any).GetValue(form)).ToolTipText);
            }
        }
    }
}
