using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace F210_
{
    public partial class FormMain : Form
    {
        //打开的波形列表增加一项（参数为文件路径）
        private static Action<string> sorListChange;
        //选中波形列表的第几项（从1开始）
        private static Action<int> changeDgvSelectedIndex;
        //波形列表删除一项（参数为文件路径）
        private static Action<string> sorListRemove;

        //事件表中起点、终点事件的索引，以及入端、收端光纤长度（km）
        public static int eventStartIndex = 0;
        /// <summary>
        /// The print pages read these four after CalStartAndEndIndex and CalStartAndEndLength. When
        /// eventEndIndex is above 0, the printed fibre length is receiveFiberLength minus
        /// injectFiberLength. At 0, the injection length is subtracted from the length to the last
        /// event.
        /// </summary>
        public static int eventEndIndex = 0;
        public static double injectFiberLength = 0;
        public static double receiveFiberLength = 0;
        //打印混纤文件时是否画出全部曲线
        public static bool bBeltarixPrintMultWave = false;

        #region 打开、关闭迹线
        /// <summary>
        /// 打开一个或多个SOR文件，显示最后打开的一个
        /// </summary>
        private void D打开ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when the handler ends, whether or not a file was chosen.
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "SOR files (*.sor)|*.sor|All files (*.*)|*.*";
                openFileDialog.Multiselect = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Each selected path goes through SaveSorDictionary. It skips paths already
                    // open and reports unreadable files, so one bad file does not stop the others.
                    foreach (string fileName in openFileDialog.FileNames)
                    {
                        SaveSorDictionary(fileName);
                    }
                    // The index is 1-based, so passing the count selects the last entry in the
                    // list. The count check covers a selection in which every file failed to load
                    // while nothing was open before. The delegate is null when no trace list has
                    // subscribed.
                    if (changeDgvSelectedIndex != null && sorList.Count > 0)
                    {
                        changeDgvSelectedIndex(sorList.Count());
                    }
                }
            }
        }

        private void tbtOpenSor_Click(object sender, EventArgs e)
        {
            D打开ToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// 关闭当前迹线，显示剩下的最后一条
        /// </summary>
        private void D当前迹线文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A gray item is the unavailable state, and OpenSORSysStatus turns these items White
            // once a trace is open. The key check keeps CloseSorFile from running for a name that
            // is no longer in sorList.
            if (D当前迹线文件ToolStripMenuItem.ForeColor != System.Drawing.Color.Gray && sorList.ContainsKey(frmWave.sorName))
            {
                CloseSorFile(frmWave.sorName);
                AfterSorClosed();
            }
        }

        private void toolStripbtnClose_Click(object sender, EventArgs e)
        {
            // Tag 1 is the button's unavailable state. OpenSORSysStatus sets it to 0.
            if (Convert.ToInt32(toolStripbtnClose.Tag) != 1 && sorList.ContainsKey(frmWave.sorName))
            {
                CloseSorFile(frmWave.sorName);
                AfterSorClosed();
            }
        }

        /// <summary>
        /// 关闭全部迹线
        /// </summary>
        private void Q全部迹线文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Q全部迹线文件ToolStripMenuItem.ForeColor != System.Drawing.Color.Gray)
            {
                // The keys are copied first because CloseSorFile removes entries from sorList
                // while the loop runs.
                foreach (string fullName in sorList.Keys.ToList())
                {
                    CloseSorFile(fullName);
                }
                // This is called once, after the loop. With the list now empty it takes the reset
                // branch instead of selecting traces one by one.
                AfterSorClosed();
            }
        }

        private void CloseSorFile(string fullName)
        {
            // The trace list drops the file first, while the file is still open: the list may show
            // it once more as its selection moves.
            if (sorListRemove != null)
            {
                sorListRemove(fullName);
            }
            sorList.Remove(fullName);
        }

        /// <summary>
        /// 还有迹线时显示最后一条，否则清空各窗格并恢复初始的菜单状态
        /// </summary>
        private void AfterSorClosed()
        {
            if (sorList.Count > 0)
            {
                if (changeDgvSelectedIndex != null)
                {
                    // Shows the last remaining trace, as after opening.
                    changeDgvSelectedIndex(sorList.Count());
                }
            }
            else
            {
                // -1 marks that no trace is current. The panes are cleared before InitSysStatus
                // puts the menus back to their starting state.
                CurSorIndex = -1;
                frmWave.InitDgv();
                frmWave.CloseGraph();
                frmEvents.ClearEventList();
                frmPropertie.ClearInfo();
                frmFullWave.CloseGraph();
                InitSysStatus();
            }
        }
        #endregion

        #region 窗口菜单
        private void S事件表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            S事件表ToolStripMenuItem.Checked = !S事件表ToolStripMenuItem.Checked;
            // The panel is collapsed exactly when the item is unchecked, so the two stay in step
            // after every click.
            splitContainer1.Panel2Collapsed = !S事件表ToolStripMenuItem.Checked;
        }

        private void Q全波形显示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Q全波形显示ToolStripMenuItem.Checked = !Q全波形显示ToolStripMenuItem.Checked;
            splitContainer2.Panel2Collapsed = !Q全波形显示ToolStripMenuItem.Checked;
            if (Q全波形显示ToolStripMenuItem.Checked)
            {
                // The splitter distance is set again only when the panel becomes visible.
                SetSplitDis();
            }
        }

        /// <summary>
        /// 平铺窗口：事件表和全波形按启动时的布局重新显示
        /// </summary>
        private void P平铺窗口ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            S事件表ToolStripMenuItem.Checked = Q全波形显示ToolStripMenuItem.Checked = true;
            // Both checks and both panels are set together, so the layout matches the menu state.
            splitContainer1.Panel2Collapsed = splitContainer2.Panel2Collapsed = false;
            SetSplitDis();
        }

        private void G工具栏ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            G工具栏ToolStripMenuItem.Checked = !G工具栏ToolStripMenuItem.Checked;
            toolStripToolBar.Visible = G工具栏ToolStripMenuItem.Checked;
        }

        /// <summary>
        /// 波形屏幕设置（菜单和工具栏按钮）：确定后各窗格按新的单位重画
        /// </summary>
        private void B波形屏幕设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // sendUnit runs only after OK and only when something has subscribed. Cancel leaves
            // the panes as they are.
            if (new frmWaveformScreenSettings(languageDt, curLanguage).ShowDialog() == DialogResult.OK && sendUnit != null)
            {
                sendUnit();
            }
        }
        #endregion

        private void D打印选项ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new frmPrintOptions(languageDt, curLanguage).ShowDialog();
        }

        private void G关于ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Application.ProductName + " " + GetType().Assembly.GetName().Version, G关于ToolStripMenuItem.Text);
        }

        /// <summary>
        /// 事件表修改了迹线（插入注释、删除事件）后重新生成文件数据并刷新
        /// </summary>
        private void frmEvents_ReLoadSOR(SORFILE sor)
        {
            // The entry for the trace shown in frmWave is updated. sorByteDatas is rebuilt from
            // the edited SORFILE, so the bytes and the parsed structure describe the same events
            // before ReLoad redraws them.
            SOR_STRUCT cur = sorList[frmWave.sorName];
            cur.sor = sor;
            cur.sorByteDatas = PublicFunction.SorFileToBytes(sor);
            ReLoad(cur);
        }

        /// <summary>
        /// 在光标处添加一个事件（手动添加的非反射事件）
        /// </summary>
        /// <param name="x">光标处的横坐标</param>
        /// <param name="waveLength">波长</param>
        /// <param name="pointCount">点数</param>
        /// <param name="index">光标处的采样点</param>
        private void frmWave_SetStart(double x, double waveLength, int pointCount, int index)
        {
            if (!sorList.ContainsKey(frmWave.sorName))
            {
                return;
            }
            // Without a current trace nothing is added.
            SORFILE sor = sorList[frmWave.sorName].sor;
            // The inverse of the sample index formula used for drawing the events:
            // index = time * 2 / (2 * spacing / 10^8 * 10^4).
            double sampleSp = 2.0 * sor.FixedParams.iDataSpacing[0] / Math.Pow(10.0, 8.0) * Math.Pow(10.0, 4.0);
            // Worked example: iDataSpacing[0] = 100000 gives sampleSp = 20, so sample index 500
            // becomes time 5000.
            int time = (int)Math.Round(index * sampleSp / 2);
            int total = sor.KeyEvents.sKeyEventTotalNum;
            // Only the first sKeyEventTotalNum entries count as events. A null array is treated as
            // empty.
            List<SOR_EVT_INFO> events = (sor.KeyEvents.pKeyEventInfo ?? new SOR_EVT_INFO[0]).Take(total).ToList();
            // A second event at the same time is not added, and the trace is left unchanged.
            if (events.Any(ev => ev.iEventPropagationTime == time))
            {
                return;
            }
            SOR_EVT_INFO info = new SOR_EVT_INFO();
            info.iEventPropagationTime = time;
            info.bEventCode = Encoding.ASCII.GetBytes("0M9999");
            info.bLossMeasurementTech = Encoding.ASCII.GetBytes("2P");
            info.iMarkerLoca1 = time;
            info.iMarkerLoca2 = time;
            info.iMarkerLoca3 = time;
            info.iMarkerLoca4 = time;
            info.iMarkerLoca5 = time;
            info.strComment = "";
            // pos counts the events earlier than the new one, so inserting there keeps the list
            // sorted by time. At pos 0 the attenuation coefficient keeps its default.
            int pos = events.Count(ev => ev.iEventPropagationTime < time);
            // The new event splits a fibre section, whose attenuation goes on after it.
            if (pos > 0)
            {
                info.sAttenuationCoef = events[pos - 1].sAttenuationCoef;
            }
            events.Insert(pos, info);
            // Events are renumbered 1 to Count in time order, so every number from the insert
            // point on moves up by one.
            for (int i = 0; i < events.Count; i++)
            {
                SOR_EVT_INFO ev = events[i];
                ev.sEventNum = (short)(i + 1);
                events[i] = ev;
            }
            sor.KeyEvents.pKeyEventInfo = events.ToArray();
            // The stored count is kept equal to the array length, as a short.
            sor.KeyEvents.sKeyEventTotalNum = (short)events.Count;
            frmEvents_ReLoadSOR(sor);
        }

        #region 打印预览的翻页与打印
        private void myLabel1_Click(object sender, EventArgs e)
        {
            // Moves the preview one page on, up to the last page.
            PrintPreviewControl preview = this.printPreviewDialog.PrintPreviewControl;
            // StartPage is zero-based, so the last page is previewPageCount - 1.
            if (preview.StartPage + 1 < previewPageCount)
            {
                preview.StartPage++;
            }
        }

        private void PrintClick(object sender, EventArgs e)
        {
            // The preview's own Print button prints the document; the preview is then closed.
            this.printPreviewDialog.Close();
        }
        #endregion

        /// <summary>
        /// 生成混纤文件的PDF报告: one A4 page per trace of the shown multi-trace file, with its
        /// name, wavelength, picture and event table. False when the file cannot be written.
        /// </summary>
        private bool CreateBeltarixPdf(string pdfPath, bool bPrint)
        {
            SOR_STRUCT cur = sorList[frmWave.sorName];
            string fontPath = PdfOperate.FindSystemFont();
            // A system font found by PdfOperate is embedded with Identity-H encoding, so non-Latin
            // labels can be drawn. Without one, the built-in Helvetica with WinAnsi encoding is
            // used.
            iTextSharp.text.pdf.BaseFont baseFont = fontPath == null
                ? iTextSharp.text.pdf.BaseFont.CreateFont(iTextSharp.text.pdf.BaseFont.HELVETICA, iTextSharp.text.pdf.BaseFont.WINANSI, false)
                : iTextSharp.text.pdf.BaseFont.CreateFont(fontPath, iTextSharp.text.pdf.BaseFont.IDENTITY_H, true);
            iTextSharp.text.Font titleFont = new iTextSharp.text.Font(baseFont, 12, iTextSharp.text.Font.BOLD);
            iTextSharp.text.Font font = new iTextSharp.text.Font(baseFont, 8);
            // Any failure while writing is logged and reported as false. The partly written file
            // stays at pdfPath.
            try
            {
                using (System.IO.FileStream stream = new System.IO.FileStream(pdfPath, System.IO.FileMode.Create))
                {
                    // Margins are 36 points on each side, so the usable width is PageSize.Width -
                    // 72, the width given to the trace picture. For A4 that is 595 - 72 = 523
                    // points.
                    iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 36, 36, 36, 36);
                    iTextSharp.text.pdf.PdfWriter.GetInstance(document, stream);
                    document.Open();
                    for (int i = 0; i < cur.sorBeltarix.Count; i++)
                    {
                        if (i > 0)
                        {
                            // Every trace after the first starts a new page.
                            document.NewPage();
                        }
                        SOR_STRUCT trace = new SOR_STRUCT(cur.sorBeltarix[i], cur.beltarixFileName[i], cur.strFullPath);
                        document.Add(new iTextSharp.text.Paragraph(GetLanguageCell(224, curLanguage, languageDt) + trace.sorFileName.Replace("\0", ""), titleFont));
                        document.Add(new iTextSharp.text.Paragraph(GetLanguageCell(235, curLanguage, languageDt) + (trace.sor.FixedParams.sActualWavelength / VERTRES) + "nm", font));
                        document.Add(PdfImage(getImage(trace, 640, 300), document.PageSize.Width - 72));
                        // The event pane is loaded with each trace in turn to produce its table,
                        // so afterwards it holds the last trace of the file.
                        frmEvents.LoadEventListPrint(trace.sor);
                        System.Data.DataTable table = frmEvents.GetEventListDataPrint();
                        iTextSharp.text.pdf.PdfPTable pdfTable = new iTextSharp.text.pdf.PdfPTable(table.Columns.Count);
                        pdfTable.WidthPercentage = 100;
                        pdfTable.SpacingBefore = 12;
                        foreach (System.Data.DataColumn column in table.Columns)
                        {
                            pdfTable.AddCell(new iTextSharp.text.Phrase(column.ColumnName, font));
                        }
                        foreach (System.Data.DataRow row in table.Rows)
                        {
                            foreach (object cell in row.ItemArray)
                            {
                                // As on the printed page, a ".png" cell is the event type's picture.
                                string s = cell.ToString();
                                if (s.IndexOf(".png") > -1)
                                {
                                    pdfTable.AddCell(PdfImage(GetImage(strPrintPath + s), 50));
                                }
                                else
                                {
                                    pdfTable.AddCell(new iTextSharp.text.Phrase(s, font));
                                }
                            }
                        }
                        document.Add(pdfTable);
                    }
                    // Close writes the rest of the document to the stream, so it must come before
                    // the stream is disposed.
                    document.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                BeltarixLogUtils.WriteLogs("CreateBeltarixPdf fail,cause by" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The image passed in is disposed here. Callers hand over an image they do not use
        /// afterwards. The height keeps the aspect ratio: a 640 by 300 picture at width 523 fits as
        /// 523 by about 245.
        /// </summary>
        private static iTextSharp.text.Image PdfImage(System.Drawing.Image image, float width)
        {
            using (image)
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                iTextSharp.text.Image pdfImage = iTextSharp.text.Image.GetInstance(ms.ToArray());
                pdfImage.ScaleToFit(width, width * image.Height / image.Width);
                return pdfImage;
            }
        }
    }
}
