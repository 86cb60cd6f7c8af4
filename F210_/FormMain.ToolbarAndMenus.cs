/*
 * Handles the main window's menu and toolbar clicks, and includes helpers for fitting text to a
 * width and loading images. Most actions have both a menu item and a toolbar button. A menu item
 * is ignored while its ForeColor is Gray, a toolbar button while its Tag is 1, and otherwise both
 * call the same routine. Edits apply to the trace shown in the wave pane,
 * sorList[frmWave.sorName]: its sor is replaced, sorByteDatas is rebuilt from it, and ReLoad
 * refreshes the panes. Tool windows are kept to one instance by looking them up by name in
 * Application.OpenForms and focusing any that is already open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.IO.Ports;
using System.Net.Sockets;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using F210_;
using F210_.Properties;
namespace F210_
{
    public partial class FormMain : Form
    {
        #region 自定义函数
        /*******************************自定义函数*******************************/
        /// <summary>
        /// 字符串截断函数
        /// </summary>
        /// <param name="g">Graphics实例</param>
        /// <param name="font">字符串样式</param>
        /// <param name="ThredWidth">固定宽度</param>
        /// <param name="value">要截断的字符串</param>
        /// <returns></returns>
        private static string StrExtension(Graphics g, Font font, int ThredWidth, string value)
        {
            //下面的for循环是字符串的长度的判断，该分支是避免字符串超过最大长度
            if ((g.MeasureString(value, font).Width + 20) > ThredWidth)
            {
                // Each pass drops two characters until the text fits in ThredWidth minus 20
                // pixels, which leaves room for the "..." added next; with ThredWidth 100 and a
                // 130-pixel string, the loop stops at 80 pixels or less.
                for (; g.MeasureString(value, font).Width > ThredWidth - 20; )
                {
                    // Because two characters go at a time, the kept text can be one character
                    // shorter than the longest text that would fit.
                    value = value.Substring(0, value.Length - 2);
                }
                value += "...";
                return value;
            }
            else
            {
                return value;
            }
        }
        /// <summary>
        /// 字符串截断函数
        /// </summary>
        /// <param name="g">Graphics实例</param>
        /// <param name="font">字符串样式</param>
        /// <param name="ThredWidth">固定宽度</param>
        /// <param name="value">要截断的字符串</param>
        /// <returns></returns>
        private static string[] StrExtension1(Graphics g, Font font, int ThredWidth, string value)
        {
            // Splits the text into a first part that fits ThredWidth and the rest, so str[0] +
            // str[1] always equals the input.
            string[] str = new string[2];
            int count = value.Length;
            string tempStr = value;
            //下面的for循环是字符串的长度的判断，该分支是避免字符串超过最大长度
            if (g.MeasureString(value, font).Width > ThredWidth)
            {
                while (g.MeasureString(value, font).Width > ThredWidth)
                {
                    // count stays equal to the length of the kept prefix, so the remainder taken
                    // below starts exactly where the cut ended; a 10-character string that fits at
                    // 6 gives the first 6 and the last 4 characters.
                    count -= 2;
                    value = value.Substring(0, count);
                }
                str[0] = value;
                str[1] = tempStr.Substring(count, tempStr.Length - count);
                return str;
            }
            else
            {
                // When the text already fits, the second part is an empty string rather than null,
                // so callers always get two usable entries.
                str[0] = tempStr;
                str[1] = "";
                return str;
            }

        }
        /// <summary>
        /// 通过给定的字符串的路径得到此图片的实例对像
        /// </summary>
        /// <param name="path">字符串的路径</param>
        /// <returns>图片的实例对像</returns>
        public Image GetImage(string path)
        {
            // Image.FromStream needs its stream to stay open for as long as the image lives, so
            // the pixels are copied into a new Bitmap and the decoded image and stream are
            // released, freeing the file while the copy stays valid.
            FileStream fs = new FileStream(path, FileMode.Open);
            Image result;
            using (Image img = Image.FromStream(fs))
            {
                result = new Bitmap(img);
            }
            fs.Close();
            return result;
        }

        #endregion

        #region 控件tool的Click事件
        private void toolStripbtnEventEditMode_Click(object sender, EventArgs e)
        {
            // Tag must hold a boxed int; null or another type makes this unboxing cast throw, and
            // the value 1 marks the button as disabled.
            if ((int)toolStripbtnEventEditMode.Tag != 1)
            {
                // The menu item and the toolbar button are toggled together so their checked
                // states stay in step, and the button image switches between the pressed and
                // normal pictures.
                S事件编辑模式ToolStripMenuItem.Checked = !S事件编辑模式ToolStripMenuItem.Checked;
                toolStripbtnEventEditMode.Checked = !toolStripbtnEventEditMode.Checked;
                if (toolStripbtnEventEditMode.Checked)//表示事件编辑模式被启用
                    toolStripbtnEventEditMode.Image = Resources._6_p;
                else
                    toolStripbtnEventEditMode.Image = Resources._6;
                // The event pane's context-menu entries and the wave pane's add-event button
                // follow the menu item's Checked state, so events can be inserted, commented or
                // deleted only while edit mode is on.
                frmEvents.IN插入注释ToolStripMenuItem.Enabled = S事件编辑模式ToolStripMenuItem.Checked;
                frmEvents.DE删除事件ToolStripMenuItem.Enabled = S事件编辑模式ToolStripMenuItem.Checked;
                frmWave.btnAddEvent.Enabled = S事件编辑模式ToolStripMenuItem.Checked;

            }
        }

        private void S事件编辑模式ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A menu item is disabled by greying its text instead of by Tag; otherwise this
            // handler does the same steps as the toolbar handler above.
            if (S事件编辑模式ToolStripMenuItem.ForeColor != Color.Gray)//表示事件编辑模式可用
            {
                S事件编辑模式ToolStripMenuItem.Checked = !S事件编辑模式ToolStripMenuItem.Checked;
                toolStripbtnEventEditMode.Checked = !toolStripbtnEventEditMode.Checked;
                if (toolStripbtnEventEditMode.Checked)//该条件语句表示事件编辑模式被启用
                    toolStripbtnEventEditMode.Image = Resources._6_p;
                else
                    toolStripbtnEventEditMode.Image = Resources._6;

                frmEvents.IN插入注释ToolStripMenuItem.Enabled = S事件编辑模式ToolStripMenuItem.Checked;//设置右键菜单“插入注释”  禁用或者使能
                frmEvents.DE删除事件ToolStripMenuItem.Enabled = S事件编辑模式ToolStripMenuItem.Checked;//删除事件
                frmWave.btnAddEvent.Enabled = S事件编辑模式ToolStripMenuItem.Checked;//添加事件


            }
        }

        private void Z执行自动搜索ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Z执行自动搜索ToolStripMenuItem.ForeColor != Color.Gray)
            {
                // Asks for confirmation using text 165 from the current language table; AutoSearch
                // runs only when the user picks OK.
                DialogResult dr = MessageBox.Show(GetLanguageCell(165, curLanguage, languageDt), "OTDR PC Program", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question);

                if (dr == DialogResult.OK)
                {
                    AutoSearch();
                }
            }
        }

        private void toolStripbtnAutoSearch_Click(object sender, EventArgs e)
        {
            if ((int)toolStripbtnAutoSearch.Tag != 1)
            {
                // Same confirmation as the menu item, gated by the button's Tag instead of its
                // colour.
                DialogResult dr = MessageBox.Show(GetLanguageCell(165, curLanguage, languageDt), "OTDR PC Program", MessageBoxButtons.OKCancel,
                     MessageBoxIcon.Question);

                if (dr == DialogResult.OK)
                {
                    AutoSearch();
                }
            }
        }

        private void F分析条件设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (F分析条件设置ToolStripMenuItem.ForeColor != Color.Gray)
            {
                SetAnalysisCondition();
            }
        }

        private void toolStripbtnSetAnalysisConditions_Click(object sender, EventArgs e)
        {
            if ((int)toolStripbtnSetAnalysisConditions.Tag != 1)
            {
                SetAnalysisCondition();
            }
        }
        private void SetAnalysisCondition()
        {
            // The dialog receives the shown trace's sor and, on OK, exposes the edited copy
            // through its sor field.
            frmAnalysisConditions frmAnlCon = new frmAnalysisConditions(sorList[frmWave.sorName].sor);
            if (frmAnlCon.ShowDialog() == DialogResult.OK)
            {
                // The events' losses in dB stay: their distances go as 1 / index, so the
                // attenuation coefficients (dB/km) go as the index. They are scaled from the
                // coefficients as read or last saved, so the rounding doesn't add up.
                SORFILE sor = frmAnlCon.sor;
                SOR_STRUCT cur = sorList[frmWave.sorName];
                // This compares array references, not contents: when the dialog returns an event
                // array other than the one the coefficients were kept from, KeepCoefs is called
                // before the ratio is taken.
                if (cur.coefEvents != sor.KeyEvents.pKeyEventInfo)
                {
                    cur.KeepCoefs();
                }
                // The cast makes this floating-point division; integer division of 147000 by
                // 146800 would give 1, whereas here the ratio is about 1.00136.
                double ratio = (double)sor.FixedParams.iGroupIndex / cur.coefGroupIndex;
                for (int i = 0; i < sor.KeyEvents.sKeyEventTotalNum; i++)
                {
                    // Math.Round rounds halves to even by default, so 2.5 becomes 2; for example,
                    // a coefficient of 200 scaled by 1.00136 gives 200.27, which is stored as 200.
                    sor.KeyEvents.pKeyEventInfo[i].sAttenuationCoef = (short)Math.Round(cur.coefs[i] * ratio);
                }
                sorList[frmWave.sorName].sor = sor;
                // The map entry whose ID contains "FxdParams" is set to the size computed from the
                // fixed parameters, so the map agrees with that block before the bytes are
                // rebuilt; entries with a null ID are skipped.
                int blockSize = PublicFunction.GetFixedBlockSize(sorList[frmWave.sorName].sor.FixedParams);
                for (int i = 0; i < sorList[frmWave.sorName].sor.Map.sBlockNum; i++)
                {
                    if (sorList[frmWave.sorName].sor.Map.pBlockInfo[i].strBlockID != null
                        && sorList[frmWave.sorName].sor.Map.pBlockInfo[i].strBlockID.Contains("FxdParams"))
                    {
                        sorList[frmWave.sorName].sor.Map.pBlockInfo[i].iBlockSize = blockSize;
                    }
                }
                // The bytes are rebuilt only in memory here, whereas EditTraceInfor also writes
                // them back to the trace's file.
                sorList[frmWave.sorName].sorByteDatas = PublicFunction.SorFileToBytes(sorList[frmWave.sorName].sor);
                // The panes show the trace again with the new refractive index.
                ReLoad(sorList[frmWave.sorName]);
            }
        }

        private void B编辑迹线信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (B编辑迹线信息ToolStripMenuItem.ForeColor != Color.Gray)
            {
                EditTraceInfor();
            }
        }

        private void toolStripbtnEditTraceInformation_Click(object sender, EventArgs e)
        {
            if ((int)toolStripbtnEditTraceInformation.Tag != 1)
            {
                EditTraceInfor();
            }
        }

        private void EditTraceInfor()
        {
            // On OK the edited sor replaces the trace's sor, its bytes are rebuilt, and they
            // overwrite the file at strFullPath; any IO error from WriteAllBytes is not caught
            // here.
            frmTraceInformation frmTraceInformation = new frmTraceInformation(sorList[frmWave.sorName].sor);
            if (frmTraceInformation.ShowDialog() == DialogResult.OK)
            {
                sorList[frmWave.sorName].sor = frmTraceInformation.sor;
                sorList[frmWave.sorName].sorByteDatas = PublicFunction.SorFileToBytes(sorList[frmWave.sorName].sor);
                System.IO.File.WriteAllBytes(sorList[frmWave.sorName].strFullPath, sorList[frmWave.sorName].sorByteDatas);
                // The panes (the event table's copy too) take the edited trace.
                ReLoad(sorList[frmWave.sorName]);
            }
        }

        #endregion

        #region 控件events 的Click 事件
        //新建sola文件
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {

            // The OpenForms string indexer matches on the form's Name and returns null when no
            // form has that name, so only one SOLA window exists and a second click just focuses
            // it.
            Form openForm = Application.OpenForms["frmSola"] as Form;
            //代表还没打开就执行以下代码
            if (openForm == null)
            {
                // The SOLA report of the open traces, one per wavelength.
                frmSola frm = new frmSola(sorList.Values, curLanguage, languageDt);

                frm.Show();  // 显示窗口
            }
            //代表已经打开了的话，代码执行这里
            else
            {
                openForm.Focus();
            }

        }
        #endregion

        #region  printdocument的beginprint 事件
        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // BeginPrint fires once at the start of each print job, so these counters are reset
            // and a repeated print or preview starts from the first page instead of carrying on
            // from the last job.
            curBeltarixIndex = 0;
            rowIndex = 0;
            sorCount = 0;
            Printflag = false;
            BeFirst = true;
            first = true;
            innpPdfPage = 0;
            // The fibre length printed for the shown trace spans its start and end events.
            CalStartAndEndIndex(sorList[frmWave.sorName]);
            CalStartAndEndLength(sorList[frmWave.sorName]);
            // PDF pages are prepared only for beltarix traces that list more than one beltarix file name.
            if ((sorList[frmWave.sorName].isBeltarixFile) 
                && (sorList[frmWave.sorName].beltarixFileName.Count() > 1))
            {
                // The page count is read, and pages are converted, only when CreateBeltarixPdf
                // reports success.
                if (CreateBeltarixPdf(beltarixPdfPath,true))
                {
                    innpPdfPage = PdfOperate.GetPageNumber(beltarixPdfPath);//返回innoPdfPath文件的页数
                    // A zero page count skips conversion. Otherwise pages 1 through innpPdfPage
                    // are written as PNG under proPath with the name "LastBeltarixPdf".
                    if (innpPdfPage > 0)
                    {
                        ConvertPDF2Image(beltarixPdfPath, proPath, "LastBeltarixPdf", 1, innpPdfPage, System.Drawing.Imaging.ImageFormat.Png);//第一个参数要转化的pdf文件路径，第二个图片文件保存路径，第三个页数
                    }
                }
            }
        }

        #endregion
        //
        #region C#系统消息处理
        //窗口样式设置
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams result = base.CreateParams;

                // Style is replaced rather than combined with the base value, so the window keeps
                // only clip-children, the system menu and the minimize box; CS_DBLCLKS lets it
                // receive double-click messages.
                result.Style = 0x02000000/*WS_CLIPCHILDREN*/ |
                                         0x00080000/*WS_SYSMENU*/ |
                                         0x00020000/*WS_MINIMIZEBOX*/;
                result.ClassStyle = /*CS_DBLCLKS*/0x0008;
                return result;
            }
        }
        #endregion

        #region 菜单wifi的Click事件
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            Form openForm = Application.OpenForms["frmWifi"] as Form;
            //代表还没打开就执行以下代码
            if (openForm == null)
            {
                // Same single-instance pattern as the SOLA window, matched on the form name
                // "frmWifi".
                frmWifi frm = new frmWifi();

                frm.Show();  // 显示窗口
            }
            //代表已经打开了的话，代码执行这里
            else
            {
                openForm.Focus();
            }

        }
        #endregion

        #region toolFtp
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            Form openForm = Application.OpenForms["frmFtp"] as Form;
            //代表还没打开就执行以下代码
            if (openForm == null)
            {
                // Same single-instance pattern, matched on the form name "frmFtp".
                frmFtp frm = new frmFtp();

                frm.Show();  // 显示窗口
            }
            //代表已经打开了的话，代码执行这里
            else
            {
                openForm.Focus();
            }
        }
        #endregion

        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click creates a new frmWavePaint and overwrites frmWavePrint1, so any earlier
            // window is no longer referenced by this field.
            frmWavePrint1 = new frmWavePaint();

            frmWavePrint1.Show();
        }

        private void test1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // frmWavePrint1 must already have been created by the handler above, and sorStruct
            // must have an element 0, or this call throws.
            frmWavePrint1.CreateGraph(sorStruct[0]);
        }

        #region 退出菜单的触发事件
        private void T退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit closes every open form, which raises FormClosed on this form, so
            // the chosen language is saved on this path too.
            Application.Exit();
        }
        #endregion

        #region 窗体关闭事件
        /// <summary>
        /// 窗体关闭时，保存当前选择的语言
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stores curLanguage under the "Language" key in LanguageConfig.xml.
            UpdateConfig("Language", curLanguage, "LanguageConfig.xml");
        }
        #endregion

        #region
        private void testToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            frmSolaChainPass frmSolaChainPass1 = new frmSolaChainPass();
            // ShowDialog blocks this form until the dialog closes.
            frmSolaChainPass1.ShowDialog();
        }

        #endregion

        private void calibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form openForm = Application.OpenForms["calKey"] as Form;
            //代表还没打开就执行以下代码
            if (openForm == null)
            {
                // Same single-instance pattern, matched on the form name "calKey".
                calKey frm = new calKey();

                frm.Show();  // 显示窗口
            }
            //代表已经打开了的话，代码执行这里
            else
            {
                openForm.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose, not
            // from the finalizer, and only when it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
