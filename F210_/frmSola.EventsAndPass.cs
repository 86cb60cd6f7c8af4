using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ManagedSolaOTDR;

namespace F210_
{
    /// <summary>
    /// SOLA 报告窗口: the event map (panel5), the link strip (panel9), the values of the selected
    /// event, the verdict (label4, pictureBox3), and the buttons that save the report as PDF or
    /// as the SOLA INI file and edit the element thresholds.
    /// </summary>
    public partial class frmSola : Form
    {
        // An event of one wavelength is taken as the same event as one of the combined table
        // when their positions are at most this far apart (metres).
        private const float matchDistance = 20f;

        private System.ComponentModel.IContainer components = null;
        private string language;
        private DataTable dt;
        /// <summary>
        /// Always ends with exactly one separator, so a file name can be appended directly, as
        /// ReadUserSettings does.
        /// </summary>
        private string proPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
        private SOLA_EVENTS solaEvent;
        private USER_SETTING_STRUCT userSettings;
        private List<PicBoxInfo> picBoxInfo = new List<PicBoxInfo>();
        private List<PictureBox> eventPic = new List<PictureBox>();
        private List<Point> eventLablePoint = new List<Point>();
        // Link strip sections, drawn by panel9_Paint (so that panel9.DrawToBitmap shows them)
        private List<Rectangle> chainPic = new List<Rectangle>();
        private int selectedChain = -1;
        private List<int> waveIndexList = new List<int>();
        private List<string> waveLengthList = new List<string>();
        private int selectedIndex;
        private string solaName;
        private string solaDateTime;
        // link verdict per report column (1310, 1550)
        private bool[] chainPass = { true, true };

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Panel panel5;
        private Panel panel9;
        private PictureBox pictureBox3;
        private TextBox txtPosition;
        private TextBox txtLoss1310;
        private TextBox txtLoss1550;
        private TextBox txtReflect1310;
        private TextBox txtReflect1550;
        private Button btnItemPass;
        private Button btnSavePdf;
        private Button btnSaveSola;

        /// <summary>
        /// Report of the given events; waveLengthList names the WaveEventTable slots in order.
        /// solaDateTime is "date time" with one space between.
        /// </summary>
        public frmSola(SOLA_EVENTS solaEvent, List<string> waveLengthList, string solaName, string solaDateTime, string language, DataTable dt)
        {
            // Controls are created first, because the steps below use panel5, panel9 and the text
            // boxes.
            InitializeComponent();
            this.solaEvent = solaEvent;
            this.waveLengthList = waveLengthList;
            this.solaName = solaName;
            this.solaDateTime = solaDateTime;
            this.language = language;
            this.dt = dt;
            // Wavelengths not in frmElementPass.waveLengthNames are skipped, so waveIndexList can
            // be shorter than waveLengthList.
            foreach (string waveLength in waveLengthList)
            {
                int index = Array.IndexOf(frmElementPass.waveLengthNames, waveLength);
                if (index >= 0)
                {
                    waveIndexList.Add(index);
                }
            }
            label1.Text = solaName;
            label2.Text = solaDateTime;

            ReadUserSettings(proPath);
            // The order matters here. Icons are created before they are placed, and placed before
            // the chain sections read their positions. SetChainInfo runs before SetResultPic reads
            // chainPass. With no events, chainPass keeps its initial true values and picBoxInfo is
            // empty, so the verdict shows PASS.
            if (solaEvent.EventTable.iEventsNumber > 0)
            {
                CreatePicBox();
                eventLabelLacotion();
                SelectedPicBox(0);
                SetTextBoxValue(0);
                ChangePicType(0);
                SetChainInfo();
                CreateChainPicBox();
                SelectedChainPicBox(0);
            }
            SetResultPic();
        }

        /// <summary>
        /// 新建 SOLA 文件: analyses the open traces (ManagedSolaOTDR) into the report.
        /// </summary>
        public frmSola(IEnumerable<SOR_STRUCT> traces, string language, DataTable dt)
            : this(SolaOTDR.Analyse(traces.Select(t => t.sor)), SlotNames(traces), TraceName(traces), TraceDateTime(traces), language, dt)
        {
        }

        private static List<string> SlotNames(IEnumerable<SOR_STRUCT> traces)
        {
            // Starts at 1, so slots 0 and 1, the two report columns, always get names.
            int last = 1;
            foreach (SOR_STRUCT trace in traces)
            {
                // A wavelength that is not in SlotWaveLengths gives -1 and adds nothing.
                last = Math.Max(last, Array.IndexOf(SolaOTDR.SlotWaveLengths, SolaOTDR.WaveLengthOf(trace.sor)));
            }
            // Names slots 0 through the highest slot any trace uses. For example, traces in slots
            // 0 and 3 give four names.
            return SolaOTDR.SlotWaveLengths.Take(last + 1).Select(w => w.ToString()).ToList();
        }

        private static string TraceName(IEnumerable<SOR_STRUCT> traces)
        {
            SOR_STRUCT first = traces.FirstOrDefault();
            // NUL characters are removed before the name is taken. With no traces, the name is
            // empty.
            return first == null ? "" : System.IO.Path.GetFileNameWithoutExtension(first.sorFileName.Replace("\0", ""));
        }

        private static string TraceDateTime(IEnumerable<SOR_STRUCT> traces)
        {
            SOR_STRUCT first = traces.FirstOrDefault();
            // The stamp counts seconds from the Unix epoch in UTC and is shown in local time. With
            // no traces, the current time is used instead.
            DateTime time = first == null ? DateTime.Now : new DateTime(1970, 1, 1).AddSeconds(first.sor.FixedParams.uiDateTimeStamp).ToLocalTime();
            // One space separates date and time, as the main constructor's solaDateTime requires.
            return time.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private string GetLanguageCell(int index, string name, DataTable dt)
        {
            return LanguageUtils.GetLanguageCell(index, name, dt);
        }

        // 读取阈值 (SolaSetting.ini in path)
        private void ReadUserSettings(string path)
        {
            userSettings = UserSettingsFile.Load(path + UserSettingsFile.FileName);
        }

        // The value of one wavelength slot for the combined event i, matched by position.
        private bool FindWaveEvent(int slot, int i, out SOLA_EVENTS_INFO found)
        {
            // When false is returned, found holds a default value.
            found = new SOLA_EVENTS_INFO();
            // A missing table or slot counts as no match.
            if (solaEvent.WaveEventTable == null || slot >= solaEvent.WaveEventTable.Length)
            {
                return false;
            }
            SOLA_EVENTS_TABLE table = solaEvent.WaveEventTable[slot];
            float position = solaEvent.EventTable.EventsInfo[i].fEventsPosition;
            // Starting at matchDistance admits only events within 20 m. For example, with a
            // combined event at 1000 m and slot events at 985 m and 1012 m, the event at 1012 m
            // wins.
            float best = matchDistance;
            bool ok = false;
            for (int j = 0; j < table.iEventsNumber; j++)
            {
                float distance = Math.Abs(table.EventsInfo[j].fEventsPosition - position);
                // Because of <=, a later event at the same distance replaces an earlier one.
                if (distance <= best)
                {
                    best = distance;
                    found = table.EventsInfo[j];
                    ok = true;
                }
            }
            return ok;
        }

        // Loss and reflectance limits of an event style in report column c (0 = 1310, 1 = 1550); 0 = not judged.
        private void GetLimits(int style, int c, out double lossLimit, out double reflectLimit)
        {
            ELEMENT_PASS_SETTING s = userSettings.elementSetting;
            lossLimit = 0;
            reflectLimit = 0;
            // Styles 0 and 1 take connector limits. Styles 2, 3 and 10 to 19 take the splice
            // limit, and styles with any of the high 16 bits set take a splitter limit. Every
            // other style keeps 0 and is not judged.
            if (style == 0 || style == 1)
            {
                lossLimit = s.connectorLoss[c];
                reflectLimit = s.connectorReflect[c];
            }
            else if (style == 2 || style == 3 || (style > 9 && style < 20))
            {
                lossLimit = s.joinLoss[c];
            }
            else if ((style & 0xFFFF0000) != 0)
            {
                double[][] splitters = { s.splitterLoss2, s.splitterLoss4, s.splitterLoss8, s.splitterLoss16, s.splitterLoss32, s.splitterLoss64, s.splitterLoss128 };
                // The high 16 bits minus one pick the splitter row: 1 gives 1:2, 3 gives 1:8, 7
                // gives 1:128. Any other value leaves the limit at 0.
                int k = ((int)(style & 0xFFFF0000) >> 16) - 1;
                if (k >= 0 && k < splitters.Length)
                {
                    // c indexes the array directly, so every array needs at least two elements.
                    lossLimit = splitters[k][c];
                }
            }
        }

        // 生成事件图标及其数值与判定
        private void CreatePicBox()
        {
            picBoxInfo.Clear();
            eventPic.Clear();
            for (int i = 0; i < solaEvent.EventTable.iEventsNumber; i++)
            {
                PicBoxInfo info = new PicBoxInfo();
                int style = solaEvent.EventTable.EventsInfo[i].iStyle;
                // Only report columns 0 (1310) and 1 (1550) are judged. A column with no matching
                // event keeps PicBoxInfo's initial values.
                for (int c = 0; c < 2; c++)
                {
                    SOLA_EVENTS_INFO ev;
                    if (!FindWaveEvent(c, i, out ev))
                    {
                        continue;
                    }
                    double lossLimit, reflectLimit;
                    GetLimits(style, c, out lossLimit, out reflectLimit);
                    // A limit of 0 means the value is not judged.
                    bool lossPass = lossLimit == 0 || ev.fLoss <= lossLimit;
                    // A reflectance of exactly 0 also passes. Otherwise values are compared as
                    // negative dB: with a limit of -40, -50 passes and -35 fails.
                    bool reflectPass = reflectLimit == 0 || ev.fReflect == 0 || ev.fReflect <= reflectLimit;
                    if (c == 0)
                    {
                        info.loss1310 = ev.fLoss;
                        info.reflact1310 = ev.fReflect;
                        info.lossPass1310 = lossPass;
                        info.reflactPass1310 = reflectPass;
                    }
                    else
                    {
                        info.loss1550 = ev.fLoss;
                        info.reflact1550 = ev.fReflect;
                        info.lossPass1550 = lossPass;
                        info.reflactPass1550 = reflectPass;
                    }
                }
                picBoxInfo.Add(info);

                PictureBox pic = new PictureBox();
                pic.Size = new Size(32, 32);
                // The event index, read back by eventPic_Click.
                pic.Tag = i;
                pic.Click += eventPic_Click;
                eventPic.Add(pic);
                panel5.Controls.Add(pic);
            }
        }

        // 事件图标按位置排开, 编号标在图标下方
        private void eventLabelLacotion()
        {
            eventLablePoint.Clear();
            int count = solaEvent.EventTable.iEventsNumber;
            float start = solaEvent.EventTable.fLaunchFiberPosition;
            // Span from the launch fibre to the last event, kept at 1 m or more so the division
            // below never divides by zero. This needs at least one event.
            float end = Math.Max(solaEvent.EventTable.EventsInfo[count - 1].fEventsPosition - start, 1f);
            // At least 40 px per event; when the icons do not fit, panel5's AutoScroll shows a
            // scroll bar.
            int width = Math.Max(panel5.ClientSize.Width - 80, 40 * count);
            int lastX = -40;
            for (int i = 0; i < count; i++)
            {
                // Example: start 0 m, span 2000 m, width 680 px. An event at 1000 m lands at x =
                // 20 + 340 = 360.
                int x = 20 + (int)((solaEvent.EventTable.EventsInfo[i].fEventsPosition - start) / end * width);
                // Keeps icons at least 40 px apart so close events do not overlap. Icons after a
                // pushed one then sit to the right of scale.
                x = Math.Max(x, lastX + 40);
                lastX = x;
                // The 32 px icon is centred on the fibre line that panel5_Paint draws.
                eventPic[i].Location = new Point(x, panel5.Height / 2 - 16);

                Label label = new Label();
                label.AutoSize = true;
                label.Text = (i + 1).ToString();
                label.Location = new Point(x + 10, panel5.Height / 2 + 18);
                eventLablePoint.Add(label.Location);
                panel5.Controls.Add(label);
            }
        }

        private void SelectedPicBox(int index)
        {
            selectedIndex = index;
            for (int i = 0; i < eventPic.Count; i++)
            {
                eventPic[i].BorderStyle = i == index ? BorderStyle.FixedSingle : BorderStyle.None;
            }
        }

        private void SetTextBoxValue(int index)
        {
            PicBoxInfo info = picBoxInfo[index];
            // Distance from the end of the launch fibre.
            txtPosition.Text = (solaEvent.EventTable.EventsInfo[index].fEventsPosition - solaEvent.EventTable.fLaunchFiberPosition).ToString("0.000") + "m";
            txtLoss1310.Text = info.loss1310.ToString("0.000");
            txtLoss1550.Text = info.loss1550.ToString("0.000");
            txtReflect1310.Text = info.reflact1310.ToString("0.000");
            txtReflect1550.Text = info.reflact1550.ToString("0.000");
            txtLoss1310.ForeColor = info.lossPass1310 ? Color.Black : Color.Red;
            txtLoss1550.ForeColor = info.lossPass1550 ? Color.Black : Color.Red;
            txtReflect1310.ForeColor = info.reflactPass1310 ? Color.Black : Color.Red;
            txtReflect1550.ForeColor = info.reflactPass1550 ? Color.Black : Color.Red;
        }

        // 按选中/合格/不判定 状态重画事件图标
        private void ChangePicType(int index)
        {
            for (int i = 0; i < eventPic.Count; i++)
            {
                int style = solaEvent.EventTable.EventsInfo[i].iStyle;
                double lossLimit, reflectLimit, lossLimit2, reflectLimit2;
                GetLimits(style, 0, out lossLimit, out reflectLimit);
                GetLimits(style, 1, out lossLimit2, out reflectLimit2);
                PicBoxInfo info = picBoxInfo[i];
                Color color;
                // Gray when neither column has a limit for this style. Otherwise the icon is green
                // only if all four checks pass.
                if (lossLimit == 0 && reflectLimit == 0 && lossLimit2 == 0 && reflectLimit2 == 0)
                {
                    color = Color.Gray;
                }
                else if (info.lossPass1310 && info.lossPass1550 && info.reflactPass1310 && info.reflactPass1550)
                {
                    color = Color.Green;
                }
                else
                {
                    color = Color.Red;
                }
                // The old bitmap is disposed only after the new one is set, so the PictureBox
                // never holds a disposed image.
                Image old = eventPic[i].Image;
                eventPic[i].Image = DrawEventImage(style, color, i == index);
                if (old != null)
                {
                    old.Dispose();
                }
            }
        }

        private static Bitmap DrawEventImage(int style, Color color, bool check)
        {
            Bitmap bitmap = new Bitmap(32, 32);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Pen pen = new Pen(color, 3))
            {
                // A tinted background marks the selected event.
                g.Clear(check ? Color.LightSteelBlue : Color.White);
                if (style == 0 || style == 1)
                {
                    g.DrawLines(pen, new Point[] { new Point(2, 22), new Point(12, 22), new Point(16, 4), new Point(20, 24), new Point(30, 24) });
                }
                else if (style == 5)
                {
                    g.DrawLines(pen, new Point[] { new Point(2, 16), new Point(16, 16), new Point(16, 4), new Point(16, 28) });
                }
                else if ((style & 0xFFFF0000) != 0)
                {
                    g.DrawLines(pen, new Point[] { new Point(2, 16), new Point(14, 16), new Point(30, 6) });
                    g.DrawLine(pen, 14, 16, 30, 26);
                }
                else
                {
                    g.DrawLines(pen, new Point[] { new Point(2, 12), new Point(16, 12), new Point(16, 20), new Point(30, 20) });
                }
            }
            return bitmap;
        }

        // 链路判定: total loss, return loss and length against the link thresholds
        private void SetChainInfo()
        {
            LINK_PASS_SETTING link = userSettings.linkSetting;
            // Length runs from the launch fibre to the combined table's last event, the same span
            // the map uses.
            float length = solaEvent.EventTable.EventsInfo[solaEvent.EventTable.iEventsNumber - 1].fEventsPosition - solaEvent.EventTable.fLaunchFiberPosition;
            // A linkLength of 0 turns the length check off.
            bool lengthPass = link.linkLength == 0 || (length >= link.linkLengthMin && length <= link.linkLengthMax);
            for (int c = 0; c < 2; c++)
            {
                // Slots 0 and 1 are read without the checks FindWaveEvent makes, so WaveEventTable
                // needs at least two entries here.
                SOLA_EVENTS_TABLE table = solaEvent.WaveEventTable[c];
                // Each column starts from the length verdict; the loss and return loss checks
                // below can only turn it false.
                chainPass[c] = lengthPass;
                if (table.iEventsNumber <= 0)
                {
                    continue;
                }
                // Loss runs from the launch fibre event to the receive fibre event, or to the last
                // event when iRecvFiberIndex is 0 or less. Example: total losses of 0.8 and 6.3 dB
                // give 5.5 dB.
                int endIndex = table.iRecvFiberIndex > 0 ? table.iRecvFiberIndex : table.iEventsNumber - 1;
                double loss = table.EventsInfo[endIndex].fTotalLoss - table.EventsInfo[table.iLaunchFiberIndex].fTotalLoss;
                // Return loss is compared as a reflectance (negative dB), as the element limits are.
                double orl = -Math.Abs(solaEvent.TotalReturnLoss[c]);
                // The loss check applies only when its switch is non-zero, and the loss must then
                // lie within [min, max].
                int lossOn = c == 0 ? link.linkLosss1310 : link.linkLosss1550;
                double lossMin = c == 0 ? link.linkLosssMin1310 : link.linkLosssMin1550;
                double lossMax = c == 0 ? link.linkLossMax1310 : link.linkLossMax1550;
                int orlOn = c == 0 ? link.linkORL1310 : link.linkORL1550;
                double orlMax = c == 0 ? link.linkORLMax1310 : link.linkORLMax1550;
                if (lossOn != 0 && (loss < lossMin || loss > lossMax))
                {
                    chainPass[c] = false;
                }
                // Example: a return loss of 45 becomes -45, which fails against a maximum of -50.
                if (orlOn != 0 && orl > orlMax)
                {
                    chainPass[c] = false;
                }
            }
        }

        // 链路条: one section per fibre span between two events, coloured by the link verdict
        private void CreateChainPicBox()
        {
            chainPic.Clear();
            for (int i = 0; i + 1 < eventPic.Count; i++)
            {
                // Section i starts at the centre of icon i (half of 32 px) and spans to the next
                // icon, with a width of at least 1 px. N events give N-1 sections.
                chainPic.Add(new Rectangle(eventPic[i].Location.X + 16, 4, Math.Max(eventPic[i + 1].Location.X - eventPic[i].Location.X, 1), panel9.Height - 8));
            }
            panel9.Invalidate();
        }

        private void SelectedChainPicBox(int index)
        {
            selectedChain = index;
            panel9.Invalidate();
        }

        private void panel9_Paint(object sender, PaintEventArgs e)
        {
            // All sections share one colour, because the link verdict covers both columns
            // together.
            using (Brush brush = new SolidBrush(chainPass[0] && chainPass[1] ? Color.Green : Color.Red))
            {
                for (int i = 0; i < chainPic.Count; i++)
                {
                    e.Graphics.FillRectangle(brush, chainPic[i]);
                    // selectedChain is an event index. The last event has no section, so selecting
                    // it highlights none.
                    if (i == selectedChain)
                    {
                        e.Graphics.DrawRectangle(Pens.Blue, chainPic[i].X, chainPic[i].Y - 2, chainPic[i].Width, chainPic[i].Height + 3);
                    }
                }
            }
        }

        // 总判定: label4 shows it, red when failed; pictureBox3 takes its colour
        private void SetResultPic()
        {
            // PASS only when both link verdicts and every element check pass.
            bool pass = chainPass[0] && chainPass[1];
            foreach (PicBoxInfo info in picBoxInfo)
            {
                pass &= info.lossPass1310 && info.lossPass1550 && info.reflactPass1310 && info.reflactPass1550;
            }
            label4.Text = pass ? "PASS" : "FAIL";
            label4.ForeColor = pass ? Color.Green : Color.Red;
            pictureBox3.BackColor = pass ? Color.LightGreen : Color.LightCoral;
            pictureBox3.Invalidate();
        }

        private void eventPic_Click(object sender, EventArgs e)
        {
            // The index stored in Tag by CreatePicBox also selects the chain section.
            int index = (int)((PictureBox)sender).Tag;
            SelectedPicBox(index);
            SetTextBoxValue(index);
            ChangePicType(index);
            SelectedChainPicBox(index);
        }

        private void btnSavePdf_Click(object sender, EventArgs e)
        {
            // No dialog is shown when there are no events.
            if (solaEvent.EventTable.iEventsNumber <= 0)
            {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "PDF (*.pdf)|*.pdf";
                dialog.FileName = solaName + ".pdf";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SaveSolaPdf(dialog.FileName);
                }
            }
        }

        private void btnSaveSola_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "SOLA (*.sola)|*.sola|INI (*.ini)|*.ini";
                dialog.FileName = solaName + ".sola";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // An existing file is removed first, so nothing from it carries into the new
                    // one.
                    if (System.IO.File.Exists(dialog.FileName))
                    {
                        System.IO.File.Delete(dialog.FileName);
                    }
                    WriteSolaStruct(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Builds the controls only; the constructor fills in the values afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.panel5 = new Panel();
            this.panel9 = new Panel();
            this.pictureBox3 = new PictureBox();
            this.txtPosition = new TextBox();
            this.txtLoss1310 = new TextBox();
            this.txtLoss1550 = new TextBox();
            this.txtReflect1310 = new TextBox();
            this.txtReflect1550 = new TextBox();
            this.btnItemPass = new Button();
            this.btnSavePdf = new Button();
            this.btnSaveSola = new Button();

            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 34);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(420, 12);
            this.label3.Text = "Fiber grade:";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(510, 12);
            this.label4.Font = new Font(this.Font, FontStyle.Bold);
            this.pictureBox3.Location = new Point(640, 8);
            this.pictureBox3.Size = new Size(120, 40);
            this.pictureBox3.Paint += new PaintEventHandler(this.pictureBox3_Paint);

            this.panel5.Location = new Point(12, 60);
            this.panel5.Size = new Size(760, 100);
            this.panel5.BackColor = Color.White;
            this.panel5.AutoScroll = true;
            this.panel5.Paint += new PaintEventHandler(this.panel5_Paint);
            this.panel9.Location = new Point(12, 166);
            this.panel9.Size = new Size(760, 30);
            this.panel9.BackColor = Color.White;
            this.panel9.Paint += new PaintEventHandler(this.panel9_Paint);

            TextBox[] boxes = { txtPosition, txtLoss1310, txtLoss1550, txtReflect1310, txtReflect1550 };
            string[] names = { "Position", "Loss 1310 nm (dB)", "Loss 1550 nm (dB)", "Reflectance 1310 nm (dB)", "Reflectance 1550 nm (dB)" };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label name = new Label();
                name.AutoSize = true;
                name.Text = names[i];
                name.Location = new Point(12 + 152 * i, 206);
                boxes[i].ReadOnly = true;
                boxes[i].Location = new Point(12 + 152 * i, 226);
                boxes[i].Size = new Size(140, 20);
                this.Controls.Add(name);
                this.Controls.Add(boxes[i]);
            }

            this.btnItemPass.Location = new Point(12, 262);
            this.btnItemPass.Size = new Size(150, 28);
            this.btnItemPass.Text = "Element thresholds";
            this.btnItemPass.Click += new EventHandler(this.btnItemPass_Click);
            this.btnSavePdf.Location = new Point(170, 262);
            this.btnSavePdf.Size = new Size(150, 28);
            this.btnSavePdf.Text = "Save PDF";
            this.btnSavePdf.Click += new EventHandler(this.btnSavePdf_Click);
            this.btnSaveSola.Location = new Point(328, 262);
            this.btnSaveSola.Size = new Size(150, 28);
            this.btnSaveSola.Text = "Save SOLA file";
            this.btnSaveSola.Click += new EventHandler(this.btnSaveSola_Click);

            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.btnItemPass);
            this.Controls.Add(this.btnSavePdf);
            this.Controls.Add(this.btnSaveSola);
            this.ClientSize = new Size(784, 302);
            this.Name = "frmSola";
            this.Text = "SOLA";
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        // 光纤线: from the left edge to the last event icon, under the icons
        private void panel5_Paint(object sender, PaintEventArgs e)
        {
            if (eventPic.Count > 0)
            {
                using (Pen pen = new Pen(Color.Black, 4))
                {
                    // The line ends at the left edge of the last icon.
                    e.Graphics.DrawLine(pen, 0, panel5.Height / 2, eventPic[eventPic.Count - 1].Location.X, panel5.Height / 2);
                }
            }
        }
    }
}
