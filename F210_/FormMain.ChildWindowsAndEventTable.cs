using System;
using System.Windows.Forms;
using System.Collections.Generic;
using WeifenLuo.WinFormsUI.Docking;
using F210_.Properties;
using System.Data;
using System.Drawing;
using System.Text;
using O2S.Components.PDFRender4NET;
using System.Drawing.Imaging;
using ZedGraph;
namespace F210_
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// 初始化菜单栏的开放状态（暂未开放的是灰色字体）
        /// </summary>
        private void InitSysStatus()
        {
            G关闭ToolStripMenuItem.ForeColor = Color.Gray;
            D当前迹线文件ToolStripMenuItem.ForeColor = Color.Gray;
            Q全部迹线文件ToolStripMenuItem.ForeColor = Color.Gray;
            B保存ToolStripMenuItem.ForeColor = Color.Gray;
            L另存为ToolStripMenuItem.ForeColor = Color.Gray;
            D打印预览ToolStripMenuItem.ForeColor = Color.Gray;
            D打印ToolStripMenuItem.ForeColor = Color.Gray;
            S事件编辑模式ToolStripMenuItem.ForeColor = Color.Gray ;
            Z执行自动搜索ToolStripMenuItem.ForeColor = Color.Gray ;
            F分析条件设置ToolStripMenuItem.ForeColor = Color.Gray ;
            B编辑迹线信息ToolStripMenuItem.ForeColor = Color.Gray ;
            // Tag 1 marks each button as disabled, which the hover handlers check before they
            // change the image. The "_b" images are the greyed versions.
            toolStripbtnClose.Tag = 1;
            toolStripbtnClose.Image = Resources._2_b;
            toolStripbtnSave.Tag = 1;
            toolStripbtnSave.Image = Resources._3_b;
            toolStripbtnPrintPreview.Tag = 1;
            toolStripbtnPrintPreview.Image = Resources._4_b;
            toolStripbtnPrint.Tag = 1;
            toolStripbtnPrint.Image = Resources._5_b;
            toolStripbtnEventEditMode.Tag = 1;
            toolStripbtnEventEditMode.Image = Resources._6_b;

            toolStripbtnEventEditMode.Checked = false;
            S事件编辑模式ToolStripMenuItem.Checked = false;
            // The add-event button on the waveform pane follows the menu's check state, so it
            // starts disabled along with edit mode.
            frmWave.btnAddEvent.Enabled = S事件编辑模式ToolStripMenuItem.Checked;

            toolStripbtnAutoSearch.Tag = 1;
            toolStripbtnAutoSearch.Image = Resources._7_b;
            toolStripbtnSetAnalysisConditions.Tag = 1;
            toolStripbtnSetAnalysisConditions.Image = Resources._8_b;
            toolStripbtnEditTraceInformation.Tag = 1;
            toolStripbtnEditTraceInformation.Image = Resources._9_b;

            tbtOpenSor.Tag = 2;
            tbtOpenSor.Image = Resources._1;

            Z正常模式ToolStripMenuItem.Enabled = true;
        }
        /// <summary>
        /// 打开SOR文件
        /// </summary>
        /// <param name="sorFile"></param>
        /// <param name="tmpFileName"></param>
        /// <param name="tmpFullPath"></param>
        private void OpenSORFile(SORFILE sorFile, string tmpFileName,string tmpFullPath)
        {
            SOR_STRUCT item = new SOR_STRUCT(sorFile, tmpFileName,tmpFullPath);
            // Dictionary.Add throws if tmpFullPath is already a key, so opening the same path
            // twice fails before the sorListChange callback runs.
            sorList.Add(tmpFullPath, item);
            if (sorListChange != null)
            {
                sorListChange(tmpFullPath);
               
            }
           
        }

        /// <summary>
        /// 打开SOR文件（两个文件）
        /// </summary>
        /// <param name="sorFile"></param>
        /// <param name="sorFile2"></param>
        /// <param name="tmpFileName"></param>
        /// <param name="tmpFullPath"></param>
        private void OpenSORFile1(SORFILE sorFile, SORFILE sorFile2, string tmpFileName, string tmpFullPath)
        {
            SOR_STRUCT item = new SOR_STRUCT(sorFile, sorFile2, tmpFileName, tmpFullPath);
            // As in OpenSORFile, a full path that is already open throws here.
            sorList.Add(tmpFullPath, item);
            if (sorListChange != null)
            {
                sorListChange(tmpFullPath);
            
            }
        }
   

        /// <summary>
        /// 鼠标进入工具栏打开SOR文件按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbtOpenSor_MouseEnter(object sender, EventArgs e)
        {
            // A Tag of 1 marks a button as unavailable, and then hovering doesn't swap its image.
            // InitSysStatus gives tbtOpenSor a Tag of 2, so its hover image stays active.
            if (Convert.ToInt32(tbtOpenSor.Tag) != 1)
            {
                tbtOpenSor.Image = Resources._1_p;
            }
        }

        private void tbtOpenSor_MouseLeave(object sender, EventArgs e)
        {
            if (Convert.ToInt32(tbtOpenSor.Tag) != 1)
            {
                tbtOpenSor.Image = Resources._1;
            }
        }





        private void toolStripbtnClose_MouseEnter(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnClose.Tag) != 1)
            {
                toolStripbtnClose.Image = Resources._2_p;
            }
        }

        private void toolStripbtnClose_MouseLeave(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnClose.Tag) != 1)
            {
                toolStripbtnClose.Image = Resources._2;
            }
        }

        private void toolStripbtnSave_MouseEnter(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnSave.Tag) != 1)
            {
                toolStripbtnSave.Image = Resources._3_p;
            }
        }

        private void toolStripbtnSave_MouseLeave(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnSave.Tag) != 1)
            {
                toolStripbtnSave.Image = Resources._3;
            }
        }

        private void toolStripbtnPrintPreview_MouseEnter(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnPrintPreview.Tag) != 1)
            {
                toolStripbtnPrintPreview.Image = Resources._4_p;
            }
        }

        private void toolStripbtnPrintPreview_MouseLeave(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnPrintPreview.Tag) != 1)
            {
                toolStripbtnPrintPreview.Image = Resources._4 ;
            }
        }

        private void toolStripbtnPrint_MouseEnter(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnPrint.Tag) != 1)
            {
                toolStripbtnPrint.Image = Resources._5_p;
            }
        }

        private void toolStripbtnPrint_MouseLeave(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnPrint.Tag) != 1)
            {
                toolStripbtnPrint.Image = Resources._5;
            }
        }

        private void toolStripbtnEventEditMode_MouseEnter(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnEventEditMode.Tag) != 1)
            {
                toolStripbtnEventEditMode.Image = Resources._6_p;
            }
        }

        private void toolStripbtnEventEditMode_MouseLeave(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnEventEditMode.Tag) != 1)
            {
                // While edit mode is checked, leaving the button keeps the highlighted image, so
                // the image stays in step with the toggle state.
                if (toolStripbtnEventEditMode.Checked)
                {
                    toolStripbtnEventEditMode.Image = Resources._6_p;
                }
                else
                {
                    toolStripbtnEventEditMode.Image = Resources._6;
                }
            }
        }

        private void toolStripbtnAutoSearch_MouseEnter(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnAutoSearch.Tag) != 1)
            {
                toolStripbtnAutoSearch.Image = Resources._7_p;
            }
        }

        private void toolStripbtnAutoSearch_MouseLeave(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnAutoSearch.Tag) != 1)
            {
                toolStripbtnAutoSearch.Image = Resources._7;
            }
        }

        private void toolStripbtnSetAnalysisConditions_MouseEnter(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnSetAnalysisConditions.Tag) != 1)
            {
                toolStripbtnSetAnalysisConditions.Image = Resources._8_p;
            }
        }

        private void toolStripbtnSetAnalysisConditions_MouseLeave(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnSetAnalysisConditions.Tag) != 1)
            {
                toolStripbtnSetAnalysisConditions.Image = Resources._8;
            }
        }

        private void toolStripbtnEditTraceInformation_MouseEnter(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnEditTraceInformation.Tag) != 1)
            {
                toolStripbtnEditTraceInformation.Image = Resources._9_p;
            }
        }

        private void toolStripbtnEditTraceInformation_MouseLeave(object sender, EventArgs e)
        {
            if (Convert.ToInt32(toolStripbtnEditTraceInformation.Tag) != 1)
            {
                toolStripbtnEditTraceInformation.Image = Resources._9;
            }
        }

        private void toolStripbtnSetWaveformScreen_MouseEnter(object sender, EventArgs e)
        {
            toolStripbtnSetWaveformScreen.Image = Resources._10_p;
        }

        private void toolStripbtnSetWaveformScreen_MouseLeave(object sender, EventArgs e)
        {
            toolStripbtnSetWaveformScreen.Image = Resources._10;
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            //单击窗口顶端，拖动窗口
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                // Sending the system-command message with 0xF012 after releasing the mouse capture
                // lets the borderless top panel drag the window like a title bar. user32 exists only
                // on Windows: under Mono the window is not dragged.
                try
                {
                    ReleaseCapture();
                    SendMessage(this.Handle, WM_SYSCOMMAND, 0xF012, 0);
                }
                catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
                {
                }
            }
            //双击窗口顶端，窗口最大化
            else if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                else
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                // After a maximize or restore, the new dock width is passed to the SendDockPanelWidth
                // subscribers so they can redraw to fit.
                if (sendDockpanel != null)
                {
                    ScreenWidth = dockPanel1.Width;
                    sendDockpanel(ScreenWidth);
                }

            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }


        private void pictureBox2_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
            if (sendDockpanel != null)
            {
                ScreenWidth = dockPanel1.Width;
                sendDockpanel(ScreenWidth);
            }

        }

        /// <summary>
        /// 修正横纵Panel的SplitDis
        /// </summary>
        private void SetSplitDis()
        {
            // This keeps the lower pane of splitContainer2 the same height as splitContainer1's
            // second panel, with a 2-pixel gap.
            this.splitContainer2.SplitterDistance = this.splitContainer2.Height - 2 - this.splitContainer1.Panel2.Height;
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            Application.Exit();

        }
        #region 生成子窗体
        /// <summary>
        /// 窗体加载生成子窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // The maximized bounds are limited to the working area so that the borderless window
            // doesn't cover the taskbar.
            this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;
            curLanguage = GetConfigValue("LanguageConfig.xml", "Language");
            XmlLoad(softwareLanguage);
            this.menuStrip.Renderer = new MyRenderer();
            this.toolStripToolBar.Renderer = new MyRenderer1();
            //窗口最大化
            WindowState = FormWindowState.Maximized;
            InitializationLanguage();
            ScreenWidth = dockPanel1.Width;
            frmWave = new frmWavePaint();
            frmWave.Show(dockPanel1, DockState.Document);
            //曲线文字与Events列表关联
            frmEvents = new FormEvents();
            frmEvents.Show(dockPanel3, DockState.Document);
            // The child panes are created before these handlers are wired, because each
            // subscription needs both frmWave and frmEvents to exist.
            this.frmEvents.EventRowClick +=  new Action<int>(this.frmWave.EventsRowClick);
            this.frmEvents.SplitClose +=new Action(frmEvents_SplitClose);
            this.frmEvents.ReLoadSOR +=   new Action<SORFILE>(frmEvents_ReLoadSOR);
            frmProHeight = dockPanel1.Height - frmEvents.Height;

            frmPropertie = new FormProperties ();
            frmPropertie.Text = "Metrical information";
            frmPropertie.Show(dockPanel2, DockState.Document);
            frmFullWave = new FormFullWave();
            frmFullWave.Text = "Full Waveform";
            //全波形窗口跟随Showings窗口变化而变化
            frmFullWave.SendSplitDisOrNo += new FormFullWave.SendSplitDisOrNoHandler(frmFullWave_SendSplitDisOrNo);
            frmFullWave.Show(dockPanel4, DockState.Document);
            //计算MarkInfo
            frmWave.OnCalMarkInfo += new Action<string[]>(frmPropertie.UpdateMarkInfo);
            //计算OffSet
            frmWave.OnCursorDis += new Action<string>(frmPropertie.UpdateCursorXY);
            //当前连接关系索引改变时
            frmWave.OnConnectSorIndexChange += new Action<string>(frmSorInfo_OnConnectSorIndexChange);
            frmWave.SetStart += frmWave_SetStart;
            //全景表格画下一个曲线
            frmWave.PaintNextBeltarixCure += frmWave_PaintNextBeltarixCure;
            //初始化菜单栏的开放状态（暂未开放的是灰色字体）
            InitSysStatus();

            // This runs after all panes are shown, so that the heights it reads are final.
            SetSplitDis();

            setLanguageMenu(languageDt);
            // The panes take the saved language, as they do when it is switched.
            if (sendLanguage != null)
            {
                sendLanguage(curLanguage, languageDt);
            }
        }

        /// <summary>
        /// (进度条画下一个曲线)
        /// </summary>
        /// <param name="obj">索引</param>
        private void frmWave_PaintNextBeltarixCure(int obj)
        {
            //目前的数据备份到innoList中
            sorList[frmWave.sorName].sorBeltarix[sorList[frmWave.sorName].curBeltarixIndex] = sorList[frmWave.sorName].sor;
            // The byte data is copied with Clone before being stored, so the backup slot and the
            // live sorByteDatas never share one array.
            sorList[frmWave.sorName].beltarixByteDates[sorList[frmWave.sorName].curBeltarixIndex] = (byte[])sorList[frmWave.sorName].sorByteDatas.Clone();

            //调换索引
            sorList[frmWave.sorName].curBeltarixIndex = obj;

            //该索引下的数据赋值到当前sor文件中，修改的指针
            sorList[frmWave.sorName].sorFileName = sorList[frmWave.sorName].beltarixFileName[obj];
            // The byte data and the point list are cloned when they are restored, so edits to the
            // current trace don't change the stored copy. By contrast, sor is assigned by
            // reference.
            sorList[frmWave.sorName].sorByteDatas = (byte[])sorList[frmWave.sorName].beltarixByteDates[obj].Clone();
            sorList[frmWave.sorName].sor = sorList[frmWave.sorName].sorBeltarix[obj];
            //替代原数组
            sorList[frmWave.sorName].ptList = (PointPairList)sorList[frmWave.sorName].ptBeltarixList[obj].Clone();
            //重新赋值
            ReLoad(sorList[frmWave.sorName]);
        }

        /// <summary>
        ///（数据画向表格，用来进行触发的关联）
        /// </summary>
        /// <param name="obj">文件路径</param>
        private void frmSorInfo_OnConnectSorIndexChange(string obj)
        {
            OpenSORFile(obj);
            if ( flag == 0)
            {
                // The chain loss is read at the last key event. A trace with no key events would
                // pass an index of -1.
                chainLoss = CalChainLoss(sorList[obj], sorList[obj].sor.KeyEvents.sKeyEventTotalNum-1);

                OpenSORSysStatus();
            }
            
        }

        /// <summary>
        /// 关闭表格
        /// </summary>
        private void frmEvents_SplitClose()
        {
            splitContainer1.Panel2Collapsed = true;
            S事件表ToolStripMenuItem.Checked = false;
        }
        /// <summary>
        /// 关闭全景表格
        /// </summary>
        private void frmFullWave_SendSplitDisOrNo()
        {
            splitContainer2.Panel2Collapsed = true;
            Q全波形显示ToolStripMenuItem.Checked = false;
        }
        private void frmWave_SetEnd(double obj)
        {
        }

        #endregion 生成子窗体

        #region 事件的处理

        #region 初始化辅助函数
        private byte[] getEventInfo(int code)
        {
            // Event codes are six ASCII characters. A code not listed here returns six zero bytes.
            byte[] inf = new byte[6];
            switch (code)
            {
                case 0:
                    inf[0] = (Encoding.Default.GetBytes("0"))[0];
                    inf[1] = (Encoding.Default.GetBytes("F"))[0];
                    inf[2] = (Encoding.Default.GetBytes("9"))[0];
                    inf[3] = (Encoding.Default.GetBytes("9"))[0];
                    inf[4] = (Encoding.Default.GetBytes("9"))[0];
                    inf[5] = (Encoding.Default.GetBytes("9"))[0];
                    break;
                case 1:
                    inf[0] = (Encoding.Default.GetBytes("0"))[0];
                    inf[1] = (Encoding.Default.GetBytes("F"))[0];
                    inf[2] = (Encoding.Default.GetBytes("1"))[0];
                    inf[3] = (Encoding.Default.GetBytes("9"))[0];
                    inf[4] = (Encoding.Default.GetBytes("9"))[0];
                    inf[5] = (Encoding.Default.GetBytes("9"))[0];
                    break;
                case 2:
                    inf[0] = (Encoding.Default.GetBytes("1"))[0];
                    inf[1] = (Encoding.Default.GetBytes("F"))[0];
                    inf[2] = (Encoding.Default.GetBytes("9"))[0];
                    inf[3] = (Encoding.Default.GetBytes("9"))[0];
                    inf[4] = (Encoding.Default.GetBytes("9"))[0];
                    inf[5] = (Encoding.Default.GetBytes("9"))[0];
                    break;
                case 3:
                    inf[0] = (Encoding.Default.GetBytes("1"))[0];
                    inf[1] = (Encoding.Default.GetBytes("F"))[0];
                    inf[2] = (Encoding.Default.GetBytes("0"))[0];
                    inf[3] = (Encoding.Default.GetBytes("9"))[0];
                    inf[4] = (Encoding.Default.GetBytes("9"))[0];
                    inf[5] = (Encoding.Default.GetBytes("9"))[0];
                    break;
                case 10:
                    inf[0] = (Encoding.Default.GetBytes("0"))[0];
                    inf[1] = (Encoding.Default.GetBytes("E"))[0];
                    inf[2] = (Encoding.Default.GetBytes("9"))[0];
                    inf[3] = (Encoding.Default.GetBytes("9"))[0];
                    inf[4] = (Encoding.Default.GetBytes("9"))[0];
                    inf[5] = (Encoding.Default.GetBytes("9"))[0];
                    break;
                case 11:
                    inf[0] = (Encoding.Default.GetBytes("0"))[0];
                    inf[1] = (Encoding.Default.GetBytes("E"))[0];
                    inf[2] = (Encoding.Default.GetBytes("1"))[0];
                    inf[3] = (Encoding.Default.GetBytes("9"))[0];
                    inf[4] = (Encoding.Default.GetBytes("9"))[0];
                    inf[5] = (Encoding.Default.GetBytes("9"))[0];
                    break;
                case 12:
                    inf[0] = (Encoding.Default.GetBytes("1"))[0];
                    inf[1] = (Encoding.Default.GetBytes("E"))[0];
                    inf[2] = (Encoding.Default.GetBytes("9"))[0];
                    inf[3] = (Encoding.Default.GetBytes("9"))[0];
                    inf[4] = (Encoding.Default.GetBytes("9"))[0];
                    inf[5] = (Encoding.Default.GetBytes("9"))[0];
                    break;
                case 20:
                    inf[0] = (Encoding.Default.GetBytes("1"))[0];
                    inf[1] = (Encoding.Default.GetBytes("O"))[0];
                    inf[2] = (Encoding.Default.GetBytes("9"))[0];
                    inf[3] = (Encoding.Default.GetBytes("9"))[0];
                    inf[4] = (Encoding.Default.GetBytes("9"))[0];
                    inf[5] = (Encoding.Default.GetBytes("9"))[0];
                    break;
                case 21:
                    inf[0] = (Encoding.Default.GetBytes("1"))[0];
                    inf[1] = (Encoding.Default.GetBytes("O"))[0];
                    inf[2] = (Encoding.Default.GetBytes("1"))[0];
                    inf[3] = (Encoding.Default.GetBytes("9"))[0];
                    inf[4] = (Encoding.Default.GetBytes("9"))[0];
                    inf[5] = (Encoding.Default.GetBytes("9"))[0];
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                default:
                    break;
            }
            return inf;
        }

        private int getEventType(string eCode)
        {
            // An unknown code maps to 0, the same value as "0F9999".
            int eName = 0;
            switch (eCode)
            {
                case "1F0999":
                    eName = 3;
                    break;
                case "0F9999":
                    eName = 0;
                    break;
                case "0F1999":
                    eName = 1;
                    break;
                case "1F9999":
                    eName = 2;
                    break;
                case "0E9999":
                    eName = 10;
                    break;
                case "0E1999":
                    eName = 11;
                    break;
                case "1E9999":
                    eName = 12;
                    break;
                case "1O9999":
                    eName = 20;
                    break;
                case "1O1999":
                    eName = 21;
                    break;
                default:
                    break;
            }
            return eName;
        }
        /// <summary>
        /// Calculate reflect
        /// </summary>
        /// <param name="curX"></param>
        /// <param name="curSor"></param>
        /// <returns></returns>
        private float CalORL(double curX, SOR_STRUCT curSor)
        {

            float[] sigBuffer = null;
            float smpRatio = 0;
            int blind = 0;
            int backScattering = 0;
            SORFILE sf = curSor.sor;
            InitEventTable(curSor, curX, out sigBuffer, out smpRatio, out blind, out backScattering);
            // Rebuilds the shared eventTable around this trace and passes it to the return-loss
            // calculation by reference, so eventTable keeps the rebuilt values afterwards.
            return Algorithm_Info.calReturnLoss(ref eventTable, blind, sigBuffer, sigBuffer.Length, smpRatio, backScattering);
        }
        /// <summary>
        /// 初始化事件表
        /// </summary>
        /// <returns></returns>
        private void InitEventTable(SOR_STRUCT sor, double curX, out float[] sigBuffer, out float smpRatio, out int blind, out int backScattering)
        {
            // A fresh 500-entry array is made on every call. A trace with more than 500 key events
            // would run past the end in the loops below.
            eventTable.EventsInfo = new EVENTS_INFO[500];
            // Factor for the group index: the SOR field holds it scaled by 100000, so a stored
            // 146800 gives n = 1.468.
            double n = sor.sor.FixedParams.iGroupIndex / 100000.0;
            //sampling the amount of data total
            int sampleNum = sor.ptList.Count;
            // Distance per sample in metres: curX in kilometres times 1000, spread over the
            // plotted point count. For example, 10 km over 5000 points gives 2 m per sample.
            float lineDis = (float)curX * 1000 / sampleNum;
            float sum = 0;
            eventTable.iEventsNumber = sor.sor.KeyEvents.sKeyEventTotalNum;
            // Sample spacing in seconds, read from the first data-spacing entry. The factor 2.0
            // and the division by 10^8 turn the stored unit into the two-way time between samples.
            double sampleSp = 2.0 * sor.sor.FixedParams.iDataSpacing[0] / Math.Pow(10, 8);//sample spacing
            double sampleFre = 1.0 / sampleSp;
            // From here on, sampleSp is scaled by 10^4 so that the event times in the key-event
            // block, divided by it, give sample indices directly.
            sampleSp *= Math.Pow(10, 4);
            //获取当前波长，不采用（光速*频率）来计算，频率值取到小数点多位后计算出来的光速与实际不符,采用sor中给出的波长计算更准确
            double curVelocity = 299.792458;
            // The wavelength is derived from the group index and the sampling frequency instead of
            // from velocity times frequency. Only its ratio is used below, in smpRatio.
            double curWavelength = curVelocity / (2.0 * n * sampleFre);


            int i = 0;
            float deltaLoss;
            string curCode;
            while (i < sor.sor.KeyEvents.sKeyEventTotalNum)
            {
                deltaLoss = 0;
                curCode = Encoding.ASCII.GetString(sor.sor.KeyEvents.pKeyEventInfo[i].bEventCode);
                // The first event is the launch point. It gets a fixed span of samples 0 to 20, no
                // loss and no cumulative loss, and it resets the running sum that the later events
                // build on.
                if (i == 0)
                {
                    eventTable.EventsInfo[i].iBegin = 0;
                    eventTable.EventsInfo[i].iEnd = 20;
                    eventTable.EventsInfo[i].iStyle = getEventType(curCode);
                    eventTable.EventsInfo[i].iPulse = sor.sor.FixedParams.sPulseWidthsUsed[0];
                    eventTable.EventsInfo[i].belongWave = sor.sor.FixedParams.sActualWavelength / VERTRES;
                    // Only the first event sets a window; the other events leave window at its
                    // default.
                    eventTable.EventsInfo[i].window = 4;
                    eventTable.EventsInfo[i].fReflect = sor.sor.KeyEvents.pKeyEventInfo[i].iEventReflectance / 1000.0f;
                    // A reflectance below -80 dB is treated as no reflection and stored as 0.
                    if (eventTable.EventsInfo[i].fReflect < -80.0f)
                    {
                        eventTable.EventsInfo[i].fReflect = 0;
                    }
                    eventTable.EventsInfo[i].fAttenuation = sor.sor.KeyEvents.pKeyEventInfo[i].sAttenuationCoef / 1000.0f;
                    eventTable.EventsInfo[i].fLoss = 0;
                    eventTable.EventsInfo[i].fTotalLoss = 0;
                    sum = 0;
                }
                else
                {
                    //算法模块使用的数据单位是米,，电子单位是微妙，sor文件是两个点的间隔，除以100后那就是距离除以了2，这样比较省事
                    eventTable.EventsInfo[i].iBegin = (int)Math.Round(sor.sor.KeyEvents.pKeyEventInfo[i].iEventPropagationTime * 2 / sampleSp);
                    eventTable.EventsInfo[i].iEnd = (int)Math.Round(sor.sor.KeyEvents.pKeyEventInfo[i].iMarkerLoca3 * 2 / sampleSp);

                    eventTable.EventsInfo[i].iStyle = getEventType(curCode);
                    eventTable.EventsInfo[i].iPulse = sor.sor.FixedParams.sPulseWidthsUsed[0];
                    eventTable.EventsInfo[i].belongWave = sor.sor.FixedParams.sActualWavelength / VERTRES;
                    eventTable.EventsInfo[i].fReflect = sor.sor.KeyEvents.pKeyEventInfo[i].iEventReflectance / 1000.0f;
                    if (eventTable.EventsInfo[i].fReflect < -80.0f)
                    {
                        eventTable.EventsInfo[i].fReflect = 0;
                    }
                    eventTable.EventsInfo[i].fLoss = sor.sor.KeyEvents.pKeyEventInfo[i].sEventLoss / 1000.0f;
                    // The last event is the fibre end, so its own event loss is forced to 0 and
                    // does not feed into link loss.
                    if (i == sor.sor.KeyEvents.sKeyEventTotalNum - 1)
                    {
                        eventTable.EventsInfo[i].fLoss = 0;
                    }
                    eventTable.EventsInfo[i].fAttenuation = sor.sor.KeyEvents.pKeyEventInfo[i].sAttenuationCoef / 1000.0f;
                    // Fibre length in kilometres between this event and the previous one: the
                    // sample gap times the spacing, times 0.015, divided by the group index,
                    // divided by 1000. Multiplied by the previous event's attenuation coefficient,
                    // this gives the span loss in dB.
                    deltaLoss = (float)((eventTable.EventsInfo[i].iBegin - eventTable.EventsInfo[i - 1].iBegin) * sampleSp * 0.015 / (sor.sor.FixedParams.iGroupIndex / 100000.0) / 1000.0);
                    // The cumulative loss at event i is the previous event's loss, plus the span
                    // attenuation, plus the running total. This relies on events being in
                    // increasing order of iBegin; otherwise deltaLoss goes negative.
                    eventTable.EventsInfo[i].fTotalLoss = eventTable.EventsInfo[i - 1].fLoss + eventTable.EventsInfo[i - 1].fAttenuation * deltaLoss + sum;
                    sum = eventTable.EventsInfo[i].fTotalLoss;
                    eventTable.EventsInfo[i].fEventsPosition = eventTable.EventsInfo[i].iBegin * lineDis;
                    eventTable.EventsInfo[i].fEventsEndPosition = eventTable.EventsInfo[i].iEnd * lineDis;
                }
                i++;
            }
            i = 0;
            // The second pass needs the iBegin and fTotalLoss values of the following event, so it
            // can only run after the first loop has filled every entry.
            for (; i < sor.sor.KeyEvents.sKeyEventTotalNum; i++)
            {
                if (i != sor.sor.KeyEvents.sKeyEventTotalNum - 1)
                {
                    eventTable.EventsInfo[i].iContinueLength = eventTable.EventsInfo[i + 1].iBegin - eventTable.EventsInfo[i].iBegin;
                    // Link loss for a section is the rise in cumulative loss to the next event,
                    // minus this event's own loss, which leaves only the fibre attenuation.
                    eventTable.EventsInfo[i].fLinkLoss = eventTable.EventsInfo[i + 1].fTotalLoss - eventTable.EventsInfo[i].fTotalLoss - eventTable.EventsInfo[i].fLoss;
                }
                else
                {
                    // The last event's section runs to the end of the plotted points, and it has
                    // no link loss.
                    eventTable.EventsInfo[i].iContinueLength = sampleNum - eventTable.EventsInfo[i].iBegin;
                    eventTable.EventsInfo[i].fLinkLoss = 0;
                }
            }
            List<float> tmpSigBuffer = new List<float>();
            i = 0;
            for (; i < sor.sor.DataPoints.sScaleFactorsUsedTotalNum; i++)
            {
                for (int j = 0; j < sor.sor.DataPoints.pScaleFactorInfo[i].iDataPointsUsingSFTotalNum; j++)
                {
                    // Each stored value is subtracted from 65536 and divided by its block's scale
                    // factor, which gives the level of each sample. The blocks are joined in file
                    // order, so sigBuffer follows the order of the points.
                    float val = (float)(65536 - sor.sor.DataPoints.pScaleFactorInfo[i].usDSFni[j]) / ((float)sor.sor.DataPoints.pScaleFactorInfo[i].sScaleFactor);
                    tmpSigBuffer.Add(val);
                }
            }
            sigBuffer = tmpSigBuffer.ToArray();
            tmpSigBuffer.Clear();
            // The sampling ratio is rounded to the nearest 0.25. For example, if the inner value
            // is 4.1, it rounds to 4 and then 4 × 0.25 gives 1.0.
            smpRatio = (float)(Math.Round((double)(2.56f / (float)curWavelength * 100f / 25f)) * 0.25);
            // The blind zone is given in samples: half the sampling frequency, times the ratio,
            // times the first pulse width divided by 1000.
            blind = (int)(sampleFre / 2 * smpRatio * sor.sor.FixedParams.sPulseWidthsUsed[0] / 1000.0);
            backScattering = sor.sor.FixedParams.sBackscatterCoef / VERTRES;
        }

        #endregion 初始化辅助函数
        #endregion 事件处理
    }
}
