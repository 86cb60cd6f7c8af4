using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace F210_
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// 程序所在目录（以目录分隔符结尾），配置文件和语言表都放在这里
        /// </summary>
        public static string proPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

        /// <summary>
        /// 语言表文件名（第0行为语言名称，第0列为行号）
        /// </summary>
        private string softwareLanguage = "Language.xls";

        /// <summary>
        /// 当前语言，即语言表中的列名
        /// </summary>
        private string curLanguage = "English";

        /// <summary>
        /// 语言表
        /// </summary>
        private DataTable languageDt;

        /// <summary>
        /// 加载语言表
        /// </summary>
        /// <param name="fileName">程序目录下的语言表文件名</param>
        private void XmlLoad(string fileName)
        {
            // proPath always ends in exactly one separator, whether or not BaseDirectory already
            // had one, so the name can be appended directly.
            languageDt = ReadExcelToDataTable(proPath + fileName);
        }

        /// <summary>
        /// 按当前语言设置菜单、工具栏提示和子窗体标题
        /// </summary>
        private void InitializationLanguage()
        {
            // Each number is a row in the language table, and the text comes from the column named
            // curLanguage. Inserting or reordering rows in Language.xls shifts every label that
            // uses a later row.
            文件ToolStripMenuItem.Text = GetLanguageCell(1, curLanguage, languageDt);
            D打开ToolStripMenuItem.Text = GetLanguageCell(2, curLanguage, languageDt);
            Z正常模式ToolStripMenuItem.Text = GetLanguageCell(3, curLanguage, languageDt);
            S双向波形分析ToolStripMenuItem.Text = GetLanguageCell(4, curLanguage, languageDt);
            G关闭ToolStripMenuItem.Text = GetLanguageCell(5, curLanguage, languageDt);
            D当前迹线文件ToolStripMenuItem.Text = GetLanguageCell(6, curLanguage, languageDt);
            Q全部迹线文件ToolStripMenuItem.Text = GetLanguageCell(7, curLanguage, languageDt);
            B保存ToolStripMenuItem.Text = GetLanguageCell(8, curLanguage, languageDt);
            L另存为ToolStripMenuItem.Text = GetLanguageCell(9, curLanguage, languageDt);
            D打印ToolStripMenuItem.Text = GetLanguageCell(10, curLanguage, languageDt);
            D打印预览ToolStripMenuItem.Text = GetLanguageCell(11, curLanguage, languageDt);
            D打印选项ToolStripMenuItem.Text = GetLanguageCell(12, curLanguage, languageDt);
            T退出ToolStripMenuItem.Text = GetLanguageCell(13, curLanguage, languageDt);
            分析ToolStripMenuItem.Text = GetLanguageCell(14, curLanguage, languageDt);
            S事件编辑模式ToolStripMenuItem.Text = GetLanguageCell(15, curLanguage, languageDt);
            Z执行自动搜索ToolStripMenuItem.Text = GetLanguageCell(16, curLanguage, languageDt);
            F分析条件设置ToolStripMenuItem.Text = GetLanguageCell(17, curLanguage, languageDt);
            B编辑迹线信息ToolStripMenuItem.Text = GetLanguageCell(18, curLanguage, languageDt);
            窗口ToolStripMenuItem.Text = GetLanguageCell(19, curLanguage, languageDt);
            P平铺窗口ToolStripMenuItem.Text = GetLanguageCell(20, curLanguage, languageDt);
            G工具栏ToolStripMenuItem.Text = GetLanguageCell(21, curLanguage, languageDt);
            Z状态栏ToolStripMenuItem.Text = GetLanguageCell(22, curLanguage, languageDt);
            S事件表ToolStripMenuItem.Text = GetLanguageCell(23, curLanguage, languageDt);
            Q全波形显示ToolStripMenuItem.Text = GetLanguageCell(24, curLanguage, languageDt);
            B波形屏幕设置ToolStripMenuItem.Text = GetLanguageCell(25, curLanguage, languageDt);
            文件传输ToolStripMenuItem.Text = GetLanguageCell(26, curLanguage, languageDt);
            帮助ToolStripMenuItem.Text = GetLanguageCell(27, curLanguage, languageDt);
            B帮助ToolStripMenuItem1.Text = GetLanguageCell(28, curLanguage, languageDt);
            G关于ToolStripMenuItem.Text = GetLanguageCell(29, curLanguage, languageDt);
            languageToolStripMenuItem.Text = GetLanguageCell(30, curLanguage, languageDt);
            toolStripMenuItem1.Text = GetLanguageCell(31, curLanguage, languageDt);
            toolStripMenuItem3.Text = GetLanguageCell(32, curLanguage, languageDt);
            toolStripMenuItem4.Text = GetLanguageCell(33, curLanguage, languageDt);
            testToolStripMenuItem.Text = GetLanguageCell(34, curLanguage, languageDt);
            calibrationToolStripMenuItem.Text = GetLanguageCell(35, curLanguage, languageDt);

            //工具栏提示与对应菜单同文
            tbtOpenSor.ToolTipText = GetLanguageCell(2, curLanguage, languageDt);
            // The close button takes row 5, the text of the Close menu, not the row of either
            // close item under it.
            toolStripbtnClose.ToolTipText = GetLanguageCell(5, curLanguage, languageDt);
            toolStripbtnSave.ToolTipText = GetLanguageCell(8, curLanguage, languageDt);
            // Preview and print take rows 11 and 10, matching their menu items rather than their
            // order on the toolbar.
            toolStripbtnPrintPreview.ToolTipText = GetLanguageCell(11, curLanguage, languageDt);
            toolStripbtnPrint.ToolTipText = GetLanguageCell(10, curLanguage, languageDt);
            toolStripbtnEventEditMode.ToolTipText = GetLanguageCell(15, curLanguage, languageDt);
            toolStripbtnAutoSearch.ToolTipText = GetLanguageCell(16, curLanguage, languageDt);
            toolStripbtnSetAnalysisConditions.ToolTipText = GetLanguageCell(17, curLanguage, languageDt);
            toolStripbtnEditTraceInformation.ToolTipText = GetLanguageCell(18, curLanguage, languageDt);
            toolStripbtnSetWaveformScreen.ToolTipText = GetLanguageCell(25, curLanguage, languageDt);

            //子窗体在FormMain_Load中创建，创建之前为null
            if (frmWave != null)
            {
                frmWave.Text = GetLanguageCell(156, curLanguage, languageDt);
            }
            if (frmEvents != null)
            {
                frmEvents.Text = GetLanguageCell(92, curLanguage, languageDt);
            }
            if (frmPropertie != null)
            {
                frmPropertie.Text = GetLanguageCell(37, curLanguage, languageDt);
            }
            if (frmFullWave != null)
            {
                frmFullWave.Text = GetLanguageCell(38, curLanguage, languageDt);
            }
        }

        /// <summary>
        /// FormMain_Load创建子窗体并给出英文标题之后，再按当前语言设置一次
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so FormMain_Load has already created the child forms and
            // given them English titles when the language is applied.
            base.OnLoad(e);
            InitializationLanguage();
        }

        /// <summary>
        /// 退出按钮和菜单都调用Application.Exit；Mono此时只触发FormClosing而不触发FormClosed，
        /// 所以在这里也保存当前语言
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // base.OnFormClosing runs the FormClosing handlers first, and they may cancel. Only a
            // close from Application.Exit calls the closed handler here. Other close reasons are
            // left to FormClosed.
            base.OnFormClosing(e);
            if (!e.Cancel && e.CloseReason == CloseReason.ApplicationExitCall)
            {
                FormMain_FormClosed(this, new FormClosedEventArgs(e.CloseReason));
            }
        }
    }
}
