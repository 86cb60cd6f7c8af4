/*
 * Shows one optical trace in a ZedGraph chart hosted in a docking window. The user can place, drag
 * and link up to four markers on the trace and read distances and losses from them. CreateGraph or
 * CreateGraph1 must run first: they load the trace, reset the view and call Init, which builds the
 * cursor curves and fills GraphObjList slots 0-4. The mouse handlers, DrawMark and
 * CalculateMarkInfo then index those slots directly, snapping every screen position to a whole
 * sample on the trace and redrawing the cross cursor through DrawCursorXY. Results leave through
 * events: OnCalMarkInfo for marker results, OnLSAEventInfoChanged and OnTPAEventInfoChanged for
 * per-event values, and OnCursorDis and OnScrollWave for cursor and view changes. The zoom buttons
 * and ZoomEvent keep the view inside the trace, and the image methods draw a cloned pane for
 * saving or printing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ZedGraph;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using System.Linq;
using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.InteropServices;

namespace F210_
{
    /// <summary>
    /// 波形控件
    /// </summary>
    public partial class FormWave : DockContent
    {
        #region 变量

        #region 单一
        /// <summary>
        /// The pane's GraphObjList is used by position: slots 0-3 hold markers ①-④ (or empty
        /// TextObj placeholders) and slot 4 holds the cursor distance label; other code indexes
        /// these slots directly.
        /// </summary>
        private ZedGraph.GraphPane myPane = null;
        /// <summary>
        /// Main trace. Sample k sits at list[k - 1], so a chart X of x reads list[(int)x - 1].
        /// </summary>
        private PointPairList list = null;//波形数据
        /// <summary>
        /// Extra traces that only CreateGraph1 fills and plots in place of list. The cursor, the
        /// markers and every calculation still read list, so these two lines are display only.
        /// </summary>
        private PointPairList[] list2 = null;//波形数据
        //主曲线
        private LineItem myCurve = null;
        /// <summary>
        /// DrawCursorXY draws this one as the horizontal line at the cursor level across the
        /// visible X range. myCurve_CursorY is the vertical line through the cursor sample,
        /// spanning the visible Y range.
        /// </summary>
        private LineItem myCurve_CursorX = null;//通过光标X轴位置的垂线
        private LineItem myCurve_CursorY = null;//水平垂线
        /// <summary>
        /// Init sets its visibility from the DoubleCursor setting, so it can exist and move while
        /// hidden.
        /// </summary>
        private LineItem myCurve_SubCursorY = null;//辅光标y轴
        //斜率线
        private LineItem myCurve_Slope1 = null;
        /// <summary>
        /// btnSFT_Click adds new curves each time slopes are turned on and stores them here. Hiding
        /// the slopes or loading a trace only clears the points of the curves these fields hold.
        /// </summary>
        private LineItem myCurve_Slope2 = null;
        /// <summary>
        /// Fiber length in km for the whole trace, computed in Init from the group index and the
        /// data spacing. The distance boxes, the cursor text, the marker distances and SetStart all
        /// scale sample positions by it.
        /// </summary>
        private float fWaveLength;
        /// <summary>
        /// The loaded record, kept by reference. Its markTexts array doubles as marker storage:
        /// entries 0-3 are the markers (null when absent) and entry 4 is the cursor distance label.
        /// These are the same TextObj instances placed in GraphObjList, so moving one moves the
        /// other.
        /// </summary>
        private SOR_STRUCT sorStruct;
        //委托
        public event Action<double, double, double, double> OnScrollWave;
        /// <summary>
        /// Receives 8 strings in this order: splice loss, return loss, then loss, distance and
        /// attenuation for ①-②, then loss, distance and attenuation for ③-④.
        /// </summary>
        public event Action<string[]> OnCalMarkInfo;
        /// <summary>
        /// Receives the cursor distance text, already converted to the configured unit and
        /// decimals, each time DrawCursorXY runs.
        /// </summary>
        public event Action<string> OnCursorDis;
        /// <summary>
        /// Each call carries an event index from 1 to count - 2 and three strings: the step loss at
        /// that event, the running sum of earlier segment losses and the capped slope, all to three
        /// decimals.
        /// </summary>
        public event Action<int, string[]> OnLSAEventInfoChanged;
        public event Action<int, string[]> OnTPAEventInfoChanged;
        //缩放
        private bool isRectZoom = false;//正在缩放
        //编辑点
        private int iSelMark = -1;
        /// <summary>
        /// True from mouse down to mouse up while a found marker is dragged. While it is true, a
        /// move that misses the marker does not clear iSelMark, so the drag continues.
        /// </summary>
        private bool bMarkEdting = false;
        #endregion
        /// <summary>
        /// 0 means no marker selected; otherwise it is the marker's button Tag + 1, so
        /// (int)btnStatus - 1 is a GraphObjList slot.
        /// </summary>
        private BtnStatus btnStatus;
        /// <summary>
        /// Placement mode: clicks place markers until two (2-point) or four (4-point) exist, and
        /// then this goes back to none.
        /// </summary>
        private Btn2or4 btn2or4;
        /// <summary>
        /// CalculateMarkInfo tests bTPA first and CalculateEventInfo tests bLSA first. btnTPA_Click
        /// always sets one of the two true and the other false.
        /// </summary>
        private bool bTPA;
        private bool bLSA;
        /// <summary>
        /// End points of the slope lines drawn by btnSFT; CalculateMarkInfo fills them in.
        /// </summary>
        private System.Drawing.PointF pfSlope1;
        /// <summary>
        /// pfSlope1 to pfSlope21 is the ①-② line and pfSlope22 to pfSlope3 is the ③-④ line. In TPA
        /// mode the first pair are the raw marker points and the second pair lie on the
        /// MultiLineTPA line. In LSA mode both pairs lie on the fitted lines.
        /// </summary>
        private System.Drawing.PointF pfSlope21;
        private System.Drawing.PointF pfSlope22;
        private System.Drawing.PointF pfSlope3;
        /// <summary>
        /// True while the slope lines are shown. Init sets it back to false with the matching
        /// button image each time a trace loads.
        /// </summary>
        private bool bSlope;
        /// <summary>
        /// Set by btnLNK_Click. While it is set, zgc_MouseDownEvent collects the marker positions
        /// and left drags pan every marker by the same amount.
        /// </summary>
        private bool bLnk;
        /// <summary>
        /// Trace colors chosen by index in CreateGraph and ImagePrintMult, so those indices must be
        /// 0-3.
        /// </summary>
        private Color[] colors = null;
        /// <summary>
        /// Selection buttons in slot order, matching their Tags. Init enables btns[i] only when
        /// marker i exists.
        /// </summary>
        private Button[] btns = null;
        //获得鼠标当前位置 平移使用
        private double? linkLastX = null;
        //获得鼠标当前位置 平移使用
        private List<double> markX = null;
        /// <summary>
        /// Visible X span in samples; reset to list.Count when a trace loads.
        /// </summary>
        private int maxLength ;//光标移动最大的值
        /// <summary>
        /// "___.___" is the placeholder shown before a value is computed; an empty string means the
        /// value does not apply in the current mode.
        /// </summary>
        private string sSpliceLoss = "___.___";//熔接损耗
        /// <summary>
        /// CalculateMarkInfo sets these strings and ImageRender and GetProperties read them, so
        /// they hold the last computed values until markers or the mode change.
        /// </summary>
        private string sReturnLoss = "___.___";//回波损耗
        private string sLoss12 = "___.___";
        private string sDistance12 = "___.___";
        private string sAttenuationFactor12 = "___.___";
        private string sLoss23 = "___.___";
        private string sDistance23 = "___.___";
        private string sAttenuationFactor23 = "___.___";
        //path
        string strPath = System.Windows.Forms.Application.StartupPath + "\\Image\\zoom\\";
        /// <summary>
        /// Upper Y limit in dB; CreateGraph sets it to the trace maximum + 5, capped at 60.
        /// </summary>
        private double yListMax = 60;
        /// <summary>
        /// Last clicked sample and its level; the zoom buttons center on it and redraw the cursor
        /// there.
        /// </summary>
        double currentXPosition = 0;
        double currentYPosition = 0;
        //缩放定义X,Y最大最小值
        private double[] moveXMinValue = new double[8];
        /// <summary>
        /// Only index 0 of these arrays is used. The zoom helper methods write the target range
        /// there and the zoom buttons then copy it into the axis scale.
        /// </summary>
        private double[] moveXMaxValue = new double[8];
        private double[] moveYMinValue = new double[8];
        private double[] moveYMaxValue = new double[8];
        private int currentIndex = 0;
        #endregion

        /// <summary>
        /// Styles the buttons, loads the zoom icons from the Image\zoom folder under the startup
        /// path and configures an empty pane with hidden X labels and a 0..60 dB Y range.
        /// Image.FromFile throws when a file is missing, so the form cannot be built without these
        /// icons. Mouse and marker button handlers are attached later, by the first CreateGraph or
        /// CreateGraph1 call.
        /// </summary>
        public FormWave()
        {
            InitializeComponent();
            btnClearTrace.FlatStyle = FlatStyle.Flat;
            btnClearTrace.FlatAppearance.BorderSize = 0;
            btnClearMark.FlatStyle = FlatStyle.Flat;
            btnClearMark.FlatAppearance.BorderSize = 0;
            btnLNK.FlatStyle = FlatStyle.Flat;
            btnLNK.FlatAppearance.BorderSize = 0;
            btnSFT.FlatStyle = FlatStyle.Flat;
            btnSFT.FlatAppearance.BorderSize = 0;
            btnTPA.FlatStyle = FlatStyle.Flat;
            btnTPA.FlatAppearance.BorderSize = 0;
            btn2dian.FlatStyle = FlatStyle.Flat;
            btn2dian.FlatAppearance.BorderSize = 0;
            btn4dian.FlatStyle = FlatStyle.Flat;
            btn4dian.FlatAppearance.BorderSize = 0;
            btn1.FlatStyle = FlatStyle.Flat;
            btn1.FlatAppearance.BorderSize = 0;
            btn2.FlatStyle = FlatStyle.Flat;
            btn2.FlatAppearance.BorderSize = 0;
            btnY2.FlatStyle = FlatStyle.Flat;
            btnY2.FlatAppearance.BorderSize = 0;
            btn3.FlatStyle = FlatStyle.Flat;
            btn3.FlatAppearance.BorderSize = 0;
            btnRestore.FlatStyle= FlatStyle.Flat;
            btnRestore.FlatAppearance.BorderSize = 0;
            btnRestore.Image = Image.FromFile(strPath + "Restore.png");
            btnHZoomIn.FlatStyle = FlatStyle.Flat;
            btnHZoomIn.FlatAppearance.BorderSize = 0;
            btnHZoomIn.Image = Image.FromFile(strPath + "HorizontalPlus.png");
            btnHZoomOut.FlatStyle = FlatStyle.Flat;
            btnHZoomOut.FlatAppearance.BorderSize = 0;
            btnHZoomOut.Image = Image.FromFile(strPath + "HorizontalMinus.png");
            btnVZoomIn.FlatStyle = FlatStyle.Flat;
            btnVZoomIn.FlatAppearance.BorderSize = 0;
            btnVZoomIn.Image = Image.FromFile(strPath + "VerticalPlus.png");
            btnVZoomOut.FlatStyle = FlatStyle.Flat;
            btnVZoomOut.FlatAppearance.BorderSize = 0;
            btnVZoomOut.Image = Image.FromFile(strPath + "VerticalMinus.png");
            btnAddEvent.FlatStyle = FlatStyle.Flat;
            btnAddEvent.FlatAppearance.BorderSize= 0;
            btnAddEvent.Image=Image.FromFile(strPath+"AddEvent.png");
            btnAddEvent.Enabled = false;
            // The Tag is the GraphObjList slot of the marker this button selects.
            btn1.Tag = 0;
            btn2.Tag = 1;
            btnY2.Tag = 2;
            btn3.Tag = 3;
            // Kept in the same order as the Tags, so btns[i] selects GraphObjList slot i. Init
            // relies on this when it enables the buttons of existing markers.
            this.btns = new Button[] { this.btn1, this.btn2, this.btnY2, this.btn3 };
            //初始化语言
            InitializationLanguage();
            //初始化控件
            ZedGraphControl zgc = zedGraphControl1;
            myPane = zgc.GraphPane;
            // Built-in drag and wheel zoom buttons are turned off; zooming goes through IsSelZoom
            // and the zoom buttons instead.
            zgc.ZoomButtons = MouseButtons.None;
            zgc.ZoomButtons2 = MouseButtons.None;//关闭右键缩放
            myPane.Border.Color = Color.Transparent;
            myPane.Margin.Left = 0;
            myPane.Margin.Right = 2;
            myPane.Margin.Top = 0;
            myPane.Margin.Bottom = 0;
            myPane.Title.Text = "";
            myPane.XAxis.Title.IsVisible = false;
            myPane.YAxis.Title.IsVisible = false;
            // Colors and grid visibility are read from SetConfig here and again by
            // CreateEmptyGraph and CreateGraph, so a changed configuration appears on the next
            // load or refresh.
            myPane.Chart.Fill = new Fill(SetConfig.Instance.ColorConfig.PanelBackGround);
            myPane.Chart.Border.Color = Color.Gray;
            myPane.XAxis.MajorGrid.IsZeroLine = false;
            //使用主网格
            myPane.XAxis.MajorGrid.IsVisible = SetConfig.Instance.WaveConfig.GridVisible;
            myPane.XAxis.MajorGrid.Color = Color.FromArgb(100, SetConfig.Instance.ColorConfig.PanelGridColor);
            myPane.XAxis.MajorGrid.DashOff = 0.3f;
            myPane.XAxis.Scale.Min = 0;
            myPane.XAxis.Scale.Max = 1000;
            // X values are sample numbers, not distances, so the scale is hidden. The start and
            // end distances of the view are written into tbSoure and tbEnd instead.
            myPane.XAxis.Scale.IsVisible = false;
            myPane.XAxis.MajorTic.Color = Color.Transparent;
            myPane.XAxis.MinorTic.Color = Color.Transparent;//刻度

            myPane.YAxis.MajorGrid.IsZeroLine = false;
            //使用主网格
            myPane.YAxis.MajorGrid.IsVisible = SetConfig.Instance.WaveConfig.GridVisible;
            myPane.YAxis.MajorGrid.Color = Color.FromArgb(100, SetConfig.Instance.ColorConfig.PanelGridColor);
            myPane.YAxis.MajorGrid.DashOff = 0.2f;
            myPane.YAxis.Scale.Min = 0;
            myPane.YAxis.Scale.Max = yListMax;
            myPane.YAxis.Scale.FontSpec.Size = 10;//字体大小重置为10
            myPane.YAxis.Scale.IsVisible = true;
            // Skipping the top label keeps it clear of the cursor distance text, which is drawn
            // near the top edge.
            myPane.YAxis.Scale.IsSkipLastLabel = true;//不显示最后一个label
            myPane.YAxis.MinorTic.Color = Color.Transparent;
            myPane.YAxis.MajorTic.Color = Color.Transparent;

            this.zedGraphControl1.ZoomStepFraction = 0.2;//缩放步长
            // Zoom stays off until a trace exists. CreateGraph turns it on and CloseGraph turns it
            // off again.
            this.zedGraphControl1.IsEnableZoom = false;
            zgc.IsShowHScrollBar = true;
            zgc.IsShowVScrollBar = true;
            zgc.IsAutoScrollRange = true;//当坐标轴发生改变时自动更改滚动条
            zgc.IsShowPointValues = false;
            zgc.ZoomOutAll(myPane);
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
            // zgc_MouseMove sets the pointer to Hand or Cross, so entering the form outside the
            // chart resets it to the default arrow.
            this.MouseEnter += new EventHandler(FormWave_MouseEnter);
        }

        /// <summary>
        /// 初始化语言
        /// </summary>
        private void InitializationLanguage()
        {
            // Tooltip texts come from FormMain.entries at fixed indexes. FormMain_SendLanguage
            // calls this method again after each language switch.
            toolTip1.SetToolTip(btnClearTrace, FormMain.entries[41]);
            toolTip2.SetToolTip(btnClearMark, FormMain.entries[42]);
            toolTip3.SetToolTip(btnLNK, FormMain.entries[43]);
            toolTip4.SetToolTip(btnSFT, FormMain.entries[44]);
            toolTip5.SetToolTip(btn2dian, FormMain.entries[240]);
            toolTip6.SetToolTip(btn4dian, FormMain.entries[241]);
        }

        void FormWave_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Toggles which marker can be dragged. Clicking the selected one again clears the
        /// selection. The old marker is recolored before the new one turns blue, so only one is
        /// ever highlighted.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            int tag = (int)btn.Tag;
            int status = (int)btnStatus;
            // Tag is 0-3, and that slot always holds a TextObj because cleared markers leave an
            // empty TextObj placeholder. The cast therefore succeeds even for a slot without a
            // real marker.
            TextObj text = myPane.GraphObjList[tag] as TextObj;
            // status - 1 is the slot of the previously selected marker.
            if (status > 0) (myPane.GraphObjList[status - 1] as TextObj).FontSpec.FontColor = SetConfig.Instance.ColorConfig.EventMark;
            // Example: with ② selected (status 2), clicking btnY2 (tag 2) recolors slot 1 and sets
            // status 3 with ③ in blue. Clicking btnY2 again makes status equal tag + 1, so only
            // the recolor runs and nothing stays selected.
            if (status != tag + 1)
            {
                btnStatus = (BtnStatus)(tag + 1);
                text.FontSpec.FontColor = Color.DeepSkyBlue;
            }
            else
            {
                btnStatus = BtnStatus.none;
            }
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
        }
        /// <summary>
        /// Picks 4-point placement. It only changes the mode; markers are placed by later clicks in
        /// DrawMark.
        /// </summary>
        private void btn4dian_Click(object sender, EventArgs e)
        {
            // Clicking the mode that is already active does nothing. Otherwise the images swap so
            // the chosen mode shows its active icon.
            if (btn2or4 != Btn2or4.btn4Dian)
            {
                btn2or4 = Btn2or4.btn4Dian;
                btn4dian.Image = (Image)Properties.Resources.Four1;
                btn2dian.Image = (Image)Properties.Resources.Two2;
            }
        }
        /// <summary>
        /// Picks 2-point placement, where DrawMark stops after marker ②, and swaps the two mode
        /// images the other way round.
        /// </summary>
        private void btn2dian_Click(object sender, EventArgs e)
        {
            if (btn2or4 != Btn2or4.btn2Dian)
            {
                btn2or4 = Btn2or4.btn2Dian;
                btn2dian.Image = (Image)Properties.Resources.Two1;
                btn4dian.Image = (Image)Properties.Resources.Four2;
            }
        }

        /// <summary>
        /// TPALSADB
        /// </summary>
        private void btnTPA_Click(object sender, EventArgs e)
        {
            // Switches between TPA and LSA. The button image names the mode now in effect, and
            // both the per-event table values and the marker results are recomputed with it.
            if (bTPA)
            {
                bTPA = false;
                bLSA = true;
                btnTPA.Image = (Image)Properties.Resources.LSA2;
            }
            else
            {
                bTPA = true;
                bLSA = false;
                btnTPA.Image = (Image)Properties.Resources.TPA2;
            }
            // CalculateEventInfo sends one event per row through the LSA or TPA event, and
            // CalculateMarkInfo then sends the eight marker strings.
            CalculateEventInfo();
            CalculateMarkInfo();
        }
        /// <summary>
        /// Toggles the fitted slope lines between markers ①-② and ③-④. The points come from the
        /// last CalculateMarkInfo call.
        /// </summary>
        private void btnSFT_Click(object sender, EventArgs e)
        {
            if (bSlope)
            {
                bSlope = false;
                btnSFT.Image = (Image)Properties.Resources.SFT2;
                if (this.myCurve_Slope1 != null)
                {
                    // Clearing the points hides the line but leaves the curve in the pane's curve
                    // list.
                    myCurve_Slope1.Clear();
                }
                if (this.myCurve_Slope2 != null)
                {
                    myCurve_Slope2.Clear();
                }
            }
            else
            {
                bSlope = true;
                btnSFT.Image = (Image)Properties.Resources.SFT3;
                // Each line needs its second marker to exist; without it the stored end points
                // would be stale or zero.
                if (sorStruct.markTexts[1] != null)
                {
                    PointPairList list1 = new PointPairList();
                    list1.Add(new PointPair(pfSlope1));
                    list1.Add(new PointPair(pfSlope21));
                    // The ①-② line uses the end points saved by the last CalculateMarkInfo call.
                    // In LSA mode it follows the fit, and in TPA mode it joins the two markers
                    // directly.
                    myCurve_Slope1 = myPane.AddCurve("", list1, Color.OrangeRed, SymbolType.None);
                }
                if (sorStruct.markTexts[3] != null)
                {
                    PointPairList list2 = new PointPairList();
                    list2.Add(new PointPair(pfSlope22));
                    list2.Add(new PointPair(pfSlope3));
                    // The ③-④ line uses the points on the line computed for that pair. Each line
                    // is drawn in orange-red without symbols.
                    myCurve_Slope2 = myPane.AddCurve("", list2, Color.OrangeRed, SymbolType.None);
                }
            }
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
        }
        /// <summary>
        /// Hides the cursor lines and their distance text. The curves stay in the pane so
        /// DrawCursorXY can refill them.
        /// </summary>
        private void btnClearTrace_Click(object sender, EventArgs e)
        {
            // Relies on a loaded trace: the three cursor curves and markTexts[4] exist only after
            // Init. The cursor comes back at the next click or move, because DrawCursorXY clears
            // and refills these same curves.
            myCurve_CursorX.Clear();
            myCurve_CursorY.Clear();
            myCurve_SubCursorY.Clear();
            sorStruct.markTexts[4].Text = "";
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
        }
        /// <summary>
        /// Removes all four markers while keeping four placeholder objects, so slot 4 (the cursor
        /// text) keeps its index. It then resets placement mode and blanks the reported results.
        /// </summary>
        private void btnClearMark_Click(object sender, EventArgs e)
        {
            // Slots are replaced, not removed; removing them would shift the cursor text out of
            // slot 4.
            myPane.GraphObjList[0] = new TextObj();
            myPane.GraphObjList[1] = new TextObj();
            myPane.GraphObjList[2] = new TextObj();
            myPane.GraphObjList[3] = new TextObj();
            sorStruct.markTexts[0] = null;
            sorStruct.markTexts[1] = null;
            sorStruct.markTexts[2] = null;
            sorStruct.markTexts[3] = null;
            // With no markers left, both placement modes can be chosen again and every selection
            // button is disabled, so no empty slot can be selected for dragging.
            btn2dian.Enabled = true;
            btn4dian.Enabled = true;
            btn1.Enabled = false;
            btn2.Enabled = false;
            btnY2.Enabled = false;
            btn3.Enabled = false;
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
            btnStatus = BtnStatus.none;
            btn2or4 = Btn2or4.none;
            btn2dian.Image = (Image)Properties.Resources.Two2;
            btn4dian.Image = (Image)Properties.Resources.Four2;
            if (OnCalMarkInfo != null)
            {
                sSpliceLoss = "___.___";
                sReturnLoss = "___.___";
                sLoss12 = "___.___";
                sDistance12 = "___.___";
                sAttenuationFactor12 = "___.___";
                sLoss23 = "___.___";
                sDistance23 = "___.___";
                sAttenuationFactor23 = "___.___";
                // Same order as in CalculateMarkInfo: splice loss, return loss, then the ①-②
                // triplet and the ③-④ triplet, all showing the placeholder.
                string[] strInfo = new string[] { sSpliceLoss, sReturnLoss, sLoss12, sDistance12, sAttenuationFactor12, sLoss23, sDistance23, sAttenuationFactor23 };
                OnCalMarkInfo(strInfo);
            }
        }
        /// <summary>
        /// Toggles link mode, where a left drag moves all placed markers together. Leaving the mode
        /// restores rectangle zoom.
        /// </summary>
        private void btnLNK_Click(object sender, EventArgs e)
        {
            // Turning link mode on does not change IsSelZoom itself. zgc_MouseDownEvent turns
            // selection zoom off at the start of each drag when markers exist, and turning the
            // mode off here turns it back on.
            if (bLnk)
            {
                bLnk = false;
                btnLNK.Image = (Image)Properties.Resources.LNK2;
                zedGraphControl1.IsSelZoom = true;
            }
            else
            {
                bLnk = true;
                btnLNK.Image = (Image)Properties.Resources.LNK3;
            }
        }

        #region 鼠标事件
        /// <summary>
        /// 鼠标左键按下事件触发
        /// </summary>
        private bool zgc_MouseDownEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            #region 编辑点
            // A drag starts editing only if MouseMove already found a marker under the cursor and
            // turned selection zoom off.
            if (iSelMark != -1 && !zedGraphControl1.IsSelZoom)
            {
                this.bMarkEdting = true;
            }
            #endregion

            #region 平移
            if (bLnk)
            {
                // Clearing the last X makes the first move of a new drag only record a position,
                // so markers don't jump.
                linkLastX = null;
                // Selection zoom is turned off before the markers are counted, and it is turned
                // back on below when none are found.
                zedGraphControl1.IsSelZoom = false;
                //获得式出的标记点 平移使用
                if (markX == null)
                {
                    markX = new List<double>();
                }
                else
                {
                    markX.Clear();
                }
                // Only existing markers are collected, in slot order. The drag code uses the first
                // and last entries for the group span and the count for the number of slots to
                // move.
                for (int i = 0; i < 4; i++)
                {
                    if (sorStruct.markTexts[i] != null)
                        markX.Add(sorStruct.markTexts[i].Location.X);
                }
                // With no markers there is nothing to pan, so rectangle zoom stays active.
                if (markX.Count < 1)
                {
                    zedGraphControl1.IsSelZoom = true;
                }
            }
            #endregion
            // Returning false lets ZedGraphControl carry on with its own handling of the press,
            // such as starting a zoom box when IsSelZoom is on.
            return false;
        }

        /// <summary>
        /// 鼠标左键弹起事件触发
        /// </summary>
        private bool zgc_MouseUpEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            #region 编辑点
            // Ends a marker drag. iSelMark keeps its value until the next move that misses the
            // marker resets it.
            if (iSelMark != -1)
                this.bMarkEdting = false;
            #endregion
            this.isRectZoom = false;
            return false; // false 代表 ZedGraphControl 继续处理鼠标事件
        }

        /// <summary>
        /// Highest level on the trace, or 0 when no trace is loaded.
        /// </summary>
        private double GetListMax()
        {
            // Copies every Y into an array and takes the maximum. An empty list makes
            // Enumerable.Max throw.
            if (list != null)
            {
                double[] arrt = new double[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    arrt[i] = list[i].Y;
                }
                double max = arrt.Select(mm => mm).Max();
                return max;
            }
            return 0;
        }
        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        void zgc_MouseMove(object sender, MouseEventArgs e)
        {
            // Each section below converts this same pixel point to chart values on its own. A move
            // with the left button held marks a drag, including marker drags and link pans, not
            // only zoom boxes.
            System.Drawing.Point mousePoint = new System.Drawing.Point(e.X, e.Y);

            //如果鼠标按着并拖动说明大概在进行缩放
            if (e.Button == MouseButtons.Left)
                this.isRectZoom = true;

            #region 双光标线
            // While markers are still being placed, the cursor follows the mouse but cannot go
            // left of the last placed marker. This matches the clamp DrawMark applies on click.
            if ((btn2or4 == Btn2or4.btn2Dian && sorStruct.markTexts[1] == null) || (btn2or4 == Btn2or4.btn4Dian && sorStruct.markTexts[3] == null))
            {
                double x, y;
                double[] x2arr, y2arr;
                myPane.ReverseTransform(mousePoint, out x, out y, out x2arr, out y2arr);
                // Positions left of sample 1 are ignored, because the index is x - 1.
                if (x < 1 || x > list.Count + 1)
                    return;
                // Truncation snaps the cursor to a whole sample number. Example with 1000 samples:
                // x = 1000.7 becomes 1000 and reads list[999], the last sample.
                x = (int)x;
                if (sorStruct.markTexts[0] != null && sorStruct.markTexts[1] == null)
                {
                    if (x < (int)sorStruct.markTexts[0].Location.X)
                        x = (int)sorStruct.markTexts[0].Location.X;
                }
                else if (sorStruct.markTexts[1] != null && sorStruct.markTexts[2] == null)
                {
                    if (x < (int)sorStruct.markTexts[1].Location.X)
                        x = (int)sorStruct.markTexts[1].Location.X;
                }
                else if (sorStruct.markTexts[2] != null && sorStruct.markTexts[3] == null)
                {
                    if (x < (int)sorStruct.markTexts[2].Location.X)
                        x = (int)sorStruct.markTexts[2].Location.X;
                }

                // Snaps the cursor to the trace level at that sample and ignores the mouse Y.
                y2arr[0] = list[(int)x - 1].Y;
                // The cursor is drawn at the clamped sample and its trace level, so during
                // placement the cross already shows where a click would put the next marker.
                DrawCursorXY(x, y2arr[0]);
            }
            #endregion

            #region 找要编辑的点
            // Only the currently selected marker is tested, so a marker can be dragged only after
            // its button has been clicked.
            if (btnStatus != BtnStatus.none)
            {
                double x, y;
                double[] x2arr, y2arr;
                myPane.ReverseTransform(mousePoint, out x, out y, out x2arr, out y2arr);

                // Example for the hit test below: an X major step of 100 and a Y major step of 5
                // dB give a box of ±3 samples and ±0.15 dB around the marker.
                int tag = (int)btnStatus - 1;
                GraphObj graph = myPane.GraphObjList[tag];
                // Hit test: the mouse must be within 3% of a major step of the marker in both X
                // and Y.
                if (graph.Location.X > x - myPane.XAxis.Scale.MajorStep * 0.03 && graph.Location.X < x + myPane.XAxis.Scale.MajorStep * 0.03 &&
                    graph.Location.Y > y2arr[0] - myPane.YAxis.Scale.MajorStep * 0.03 && graph.Location.Y < y2arr[0] + myPane.YAxis.Scale.MajorStep * 0.03)
                {
                    // Selection zoom is turned off so the coming drag moves the marker instead of
                    // drawing a zoom box.
                    zedGraphControl1.IsSelZoom = false;
                    this.iSelMark = tag;
                    this.Cursor = System.Windows.Forms.Cursors.Hand;
                    // Returning here skips the rest of the handler. A move that stays inside the
                    // hit box therefore only selects the marker and does not move it, even during
                    // a drag.
                    return;
                }
            }
            #endregion

            #region 缩放

            // Outside a drag, a move that finds no marker clears the selection and goes back to
            // rectangle zoom, unless link mode owns the drag.
            if (!bMarkEdting)
            {
                if (!bLnk) zedGraphControl1.IsSelZoom = true;
                this.iSelMark = -1;
                this.Cursor = System.Windows.Forms.Cursors.Cross;
            }

            #endregion

            #region 编辑
            // Runs only on moves that left the hit box above. During a drag, bMarkEdting keeps
            // iSelMark from being cleared, so the marker keeps following the mouse.
            if (iSelMark != -1 && bMarkEdting)
            {
                double x, y;
                double[] x2arr, y2arr;
                myPane.ReverseTransform(mousePoint, out x, out y, out x2arr, out y2arr);
                if (x < 1 || x > list.Count + 1)
                    return;
                x = (int)x;

                // A dragged marker stays between its neighbours, so the order ① ≤ ② ≤ ③ ≤ ④ holds
                // and the segment lengths in CalculateMarkInfo never go negative.
                if (iSelMark == 0)//编辑LSA/TPA的B离子
                {
                    if (x > (int)sorStruct.markTexts[1].Location.X)
                        x = (int)sorStruct.markTexts[1].Location.X;
                }
                else if (iSelMark == 1)
                {
                    // ② stays between ① and ③. The ③ bound is checked only when ③ exists, so in
                    // 2-point mode ② is limited by ① alone.
                    if (x < (int)sorStruct.markTexts[0].Location.X)
                        x = (int)sorStruct.markTexts[0].Location.X;
                    else if (sorStruct.markTexts[2] != null && x > (int)sorStruct.markTexts[2].Location.X)
                        x = (int)sorStruct.markTexts[2].Location.X;
                }
                else if (iSelMark == 2)
                {
                    if (x < (int)sorStruct.markTexts[1].Location.X)
                        x = (int)sorStruct.markTexts[1].Location.X;
                    else if (x > (int)sorStruct.markTexts[3].Location.X)
                        x = (int)sorStruct.markTexts[3].Location.X;
                }
                else if (iSelMark == 3)
                {
                    if (x < (int)sorStruct.markTexts[2].Location.X)
                        x = (int)sorStruct.markTexts[2].Location.X;
                }

                y2arr[0] = list[(int)x - 1].Y;

                // The marker is moved through its GraphObjList slot, which holds the same TextObj
                // as markTexts.
                myPane.GraphObjList[iSelMark].Location.X = x;
                myPane.GraphObjList[iSelMark].Location.Y = y2arr[0];

                // The cursor follows the dragged marker, and the results are recomputed and
                // reported on every move of the drag.
                DrawCursorXY(x, y2arr[0]);
                CalculateMarkInfo();
            }
            #endregion

            #region 辅光标

            if (btn2or4 != Btn2or4.none)
            {

                double x, y;
                double[] x2arr, y2arr;
                myPane.ReverseTransform(mousePoint, out x, out y, out x2arr, out y2arr);
                if (x < 1 || x > list.Count + 1)
                    return;
                x = (int)x;

                y2arr[0] = list[(int)x - 1].Y;

                DrawCursorXY(x, y2arr[0]);
            }
            #endregion

            #region 平移
            // markX was filled on mouse down; when link mode is on without a mouse down it is
            // still null.
            if (bLnk && e.Button == MouseButtons.Left && markX.Count > 0)
            {
                double x, y;
                double[] x2arr, y2arr;
                myPane.ReverseTransform(mousePoint, out x, out y, out x2arr, out y2arr);

                if (linkLastX != null)
                {
                    // dx is the mouse movement in samples since the previous move event, not since
                    // the drag began.
                    double dx = x - linkLastX.Value;
                    // ex is a correction that keeps the whole group on the trace. len is the span
                    // from the first marker to the last.
                    int ex = 0, len = (int)Math.Floor(markX[markX.Count - 1] - markX[0]);

                    // lv is where marker ① would land. len is taken from the positions collected
                    // at mouse down, so it stays fixed during the drag.
                    int lv = (int)Math.Floor(myPane.GraphObjList[0].Location.X + dx);
                    // If the first marker would go below 0, every marker is pushed right by the
                    // overshoot. Example: lv = -3 gives ex = 3.
                    if (lv < 0)
                    {
                        ex = -lv;
                    }
                    else if (lv + len > list[list.Count - 1].X - 1)
                    {
                        // Past the right end, the group is pushed left by the overshoot. Example:
                        // last X = 1000, lv = 950 and len = 60 give 1010 > 999, so ex = 999 - 1010
                        // = -11.
                        ex = (int)list[list.Count - 1].X - 1 - (lv + len);
                    }
                    // Slots 0 to markX.Count - 1 all move by the same dx plus ex, so the spacing
                    // between markers is kept apart from flooring.
                    for (int i = 0; i < markX.Count; i++)
                    {
                        int dd = (int)Math.Floor(myPane.GraphObjList[i].Location.X + dx) + ex;
                        myPane.GraphObjList[i].Location.X = dd;
                        // Each marker's Y is set again from the trace so it stays on the curve.
                        myPane.GraphObjList[i].Location.Y = list[dd].Y;
                    }
                    // Results are recomputed on each pan step, so listeners see the values while
                    // the group moves.
                    CalculateMarkInfo();
                    zedGraphControl1.AxisChange();
                    zedGraphControl1.Invalidate();
                }
                // Stored after the move so the next event moves by the new difference only.
                linkLastX = x;
            }
            #endregion
        }
        /// <summary>
        /// 鼠标单击事件
        /// </summary>
        void zgc_MouseClick(object sender, MouseEventArgs e)
        {
            // The mouse-up that ends a zoom drag also raises a click; this guard keeps that click
            // from placing a marker.
            if (this.isRectZoom)
                return;
            
            // Without a loaded trace there is no level to snap the cursor to, so clicks are
            // ignored.
            if (list == null)
                return;

            System.Drawing.Point mousePoint = new System.Drawing.Point(e.X, e.Y);

            double x, y;
            double[] x2arr, y2arr;
            myPane.ReverseTransform(mousePoint, out x, out y, out x2arr, out y2arr);
            if (x < 1 || x > list.Count + 1)
                return;
            x = (int)x;

            y2arr[0] = list[(int)x - 1].Y;
            currentXPosition = x;
            currentYPosition = y2arr[0];
            DrawCursorXY(x, y2arr[0]);
            // The cursor is drawn first. DrawMark then uses the placement mode and the filled
            // slots to decide whether this click places the next marker.
            DrawMark(x, y2arr[0]);
        }
        /// <summary>
        /// 滚动事件
        /// </summary>
        private void zgc_ScrollEvent(object sender, ScrollEventArgs e)
        {
            // Listeners receive the new view range before the cursor lines are stretched to it.
            if (this.OnScrollWave != null)
                this.OnScrollWave(myPane.XAxis.Scale.Min, myPane.XAxis.Scale.Max, myPane.YAxis.Scale.Min, myPane.YAxis.Scale.Max);

            // Before Init has built the cursor curves, or after they were cleared, only the
            // listeners are notified.
            if (myCurve_CursorX == null || myCurve_CursorY == null || myCurve_CursorX.Points.Count < 1 || myCurve_CursorY.Points.Count < 1)
                return;

            // Only the ends of the lines move to the new view edges; the cursor position itself
            // stays where it was.
            myCurve_CursorX.Points[0].X = myPane.XAxis.Scale.Min;
            myCurve_CursorX.Points[1].X = myPane.XAxis.Scale.Max;

            myCurve_CursorY.Points[0].Y = myPane.YAxis.Scale.Min;
            myCurve_CursorY.Points[1].Y = myPane.YAxis.Scale.Max;

            myCurve_SubCursorY.Points[0].Y = myPane.YAxis.Scale.Min;
            myCurve_SubCursorY.Points[1].Y = myPane.YAxis.Scale.Max;

            // Keeps the cursor label just under the top edge after vertical scrolling.
            sorStruct.markTexts[4].Location.Y = myPane.YAxis.Scale.Max - myPane.YAxis.Scale.MajorStep * 0.03;

            // Refreshes the start and end distance boxes for the new X range.
            SetLabelValue();
        }
        /// <summary>
        /// Converts the visible X range into start and end distances. Distance of X is X /
        /// list.Count * fWaveLength km, converted to the configured unit. Example: X = 250 of 1000
        /// samples with fWaveLength 20 km gives 5 km.
        /// </summary>
        private void SetLabelValue()
        {
            // A view that starts at 0 or further left shows 0 rather than a negative distance.
            if (myPane.XAxis.Scale.Min > 0)
            {
                switch ((EnumDisUint)SetConfig.Instance.UnitConfig.DisUnit)
                {
                    case EnumDisUint.KM:
                        // For KM and M the enum's integer value is the scale factor applied to
                        // kilometres.
                        tbSoure.Text = ((myPane.XAxis.Scale.Min / list.Count) * fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.M:
                        tbSoure.Text = ((myPane.XAxis.Scale.Min / list.Count) * fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.Mi:
                        // Dividing kilometres by 1.609344 gives miles.
                        tbSoure.Text = ((myPane.XAxis.Scale.Min / list.Count) * fWaveLength / 1.609344).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.FT:
                        // Kilometres × 3280.839895 / 1000 = kilometres × 3.280839895 (feet per
                        // metre).
                        tbSoure.Text = ((myPane.XAxis.Scale.Min / list.Count) * fWaveLength * 3280.839895 / 1000).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                }
            }
            else
            {
                // Zero is written with the configured number of decimals, so the box keeps the
                // same format as the computed values.
                int num = 0;
                tbSoure.Text = num.ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
            }
            // When the view reaches the last sample, the full fiber length is shown instead.
            if (myPane.XAxis.Scale.Max < list[list.Count - 1].X)
            {
                // While the view ends before the last sample, tbEnd shows the distance at the
                // view's right edge, using the same per-unit formulas as the start box.
                switch ((EnumDisUint)SetConfig.Instance.UnitConfig.DisUnit)
                {
                    case EnumDisUint.KM:
                        tbEnd.Text = ((myPane.XAxis.Scale.Max / list.Count) * fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.M:
                        tbEnd.Text = ((myPane.XAxis.Scale.Max / list.Count) * fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.Mi:
                        tbEnd.Text = ((myPane.XAxis.Scale.Max / list.Count) * fWaveLength / 1.609344).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.FT:
                        tbEnd.Text = ((myPane.XAxis.Scale.Max / list.Count) * fWaveLength * 3280.839895 / 1000).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                }
            }
            else
            {
                switch ((EnumDisUint)SetConfig.Instance.UnitConfig.DisUnit)
                {
                    case EnumDisUint.KM:
                        tbEnd.Text = (fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.M:
                        tbEnd.Text = (fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.Mi:
                        tbEnd.Text = (fWaveLength / 1.609344).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.FT:
                        tbEnd.Text = (fWaveLength * 3280.839895 / 1000).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                }
            }
        }
        /// <summary>
        /// 缩放事件
        /// </summary>
        private void zgc_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            #region 不能继续放大了
            // Popping the stack brings back the previous scale, so the view cannot become narrower
            // than 20 samples.
            if (myPane.XAxis.Scale.Max - myPane.XAxis.Scale.Min < 20)
            {
                // ZoomStack.Pop restores the scale saved before this zoom step, so the rejected
                // zoom leaves no entry in the history.
                myPane.ZoomStack.Pop(myPane);
                return;
            }

            // A zoom that reaches outside the data resets X to the whole trace and clamps Y to
            // 0..yListMax.
            if (myPane.XAxis.Scale.Min < 0 || myPane.XAxis.Scale.Max > list[list.Count - 1].X)
            {
                // Example: a zoom out that gives X -50..1100 on a trace whose last X is 1000
                // becomes 0..1000. Y keeps its range except where it passes 0 or yListMax.
                myPane.XAxis.Scale.Min = 0;
                myPane.XAxis.Scale.Max = list.Count;
                myPane.YAxis.Scale.Min = myPane.YAxis.Scale.Min < 0 ? 0 : myPane.YAxis.Scale.Min;
                myPane.YAxis.Scale.Max = myPane.YAxis.Scale.Max > yListMax ? yListMax : myPane.YAxis.Scale.Max;
                // The cursor is redrawn at the last clicked point so its lines span the reset
                // range.
                DrawCursorXY(currentXPosition, currentYPosition);
            }
            #endregion

            #region 不能继续放大了
            // The same kind of floor applies to Y: a view less than 1 dB tall is undone.
            if (myPane.YAxis.Scale.Max - myPane.YAxis.Scale.Min < 1)
            {
                myPane.ZoomStack.Pop(myPane);
                return;
            }

            // A view below 0 dB resets Y to the full range. The early return skips the
            // newState-based cursor update below, because newState no longer matches the pane.
            if (myPane.YAxis.Scale.Min < 0)
            {
                myPane.XAxis.Scale.Min = myPane.XAxis.Scale.Min < 0 ? 0 : myPane.XAxis.Scale.Min;
                myPane.XAxis.Scale.Max = myPane.XAxis.Scale.Max > (list.Count) ? list.Count : myPane.XAxis.Scale.Max;
                myPane.YAxis.Scale.Min = 0;
                myPane.YAxis.Scale.Max = yListMax;
                DrawCursorXY(currentXPosition, currentYPosition);
                return;
            }
            #endregion

            // Reached only when the zoom was accepted without a reset. Listeners then receive the
            // new range, and the cursor lines and labels follow it.
            if (this.OnScrollWave != null)
                this.OnScrollWave(myPane.XAxis.Scale.Min, myPane.XAxis.Scale.Max, myPane.YAxis.Scale.Min, myPane.YAxis.Scale.Max);
            if (myCurve_CursorX == null || myCurve_CursorY == null || myCurve_CursorX.Points.Count < 1 || myCurve_CursorY.Points.Count < 1)
                return;

            myCurve_CursorX.Points[0].X = newState.XAxis.Min;
            myCurve_CursorX.Points[1].X = newState.XAxis.Max;

            myCurve_CursorY.Points[0].Y = newState.YAxis[0].Min;
            myCurve_CursorY.Points[1].Y = newState.YAxis[0].Max;

            myCurve_SubCursorY.Points[0].Y = newState.YAxis[0].Min;
            myCurve_SubCursorY.Points[1].Y = newState.YAxis[0].Max;

            sorStruct.markTexts[4].Location.Y = myPane.YAxis.Scale.Max - myPane.YAxis.Scale.MajorStep * 0.03;
            #region 得到距离坐标
            // The distance boxes are computed from newState's range with the same formulas and
            // units as SetLabelValue.
            if (newState.XAxis.Min > 0)
            {
                switch ((EnumDisUint)SetConfig.Instance.UnitConfig.DisUnit)
                {
                    case EnumDisUint.KM:
                        tbSoure.Text = ((newState.XAxis.Min / list.Count) * fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.M:
                        tbSoure.Text = ((newState.XAxis.Min / list.Count) * fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.Mi:
                        tbSoure.Text = ((newState.XAxis.Min / list.Count) * fWaveLength / 1.609344).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.FT:
                        tbSoure.Text = ((newState.XAxis.Min / list.Count) * fWaveLength * 3280.839895 / 1000).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                }
            }
            else
            {
                int num = 0;
                tbSoure.Text = num.ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
            }
            if (newState.XAxis.Max < list[list.Count - 1].X)
            {
                switch ((EnumDisUint)SetConfig.Instance.UnitConfig.DisUnit)
                {
                    case EnumDisUint.KM:
                        tbEnd.Text = ((newState.XAxis.Max / list.Count) * fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.M:
                        tbEnd.Text = ((newState.XAxis.Max / list.Count) * fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.Mi:
                        tbEnd.Text = ((newState.XAxis.Max / list.Count) * fWaveLength / 1.609344).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.FT:
                        tbEnd.Text = ((newState.XAxis.Max / list.Count) * fWaveLength * 3280.839895 / 1000).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                }
            }
            else
            {
                switch ((EnumDisUint)SetConfig.Instance.UnitConfig.DisUnit)
                {
                    case EnumDisUint.KM:
                        tbEnd.Text = (fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.M:
                        tbEnd.Text = (fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.Mi:
                        tbEnd.Text = (fWaveLength / 1.609344).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                    case EnumDisUint.FT:
                        tbEnd.Text = (fWaveLength * 3280.839895 / 1000).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                        break;
                }
            }
            #endregion
            // Stores the visible span in samples.
            maxLength = Convert.ToInt32(newState.XAxis.Max - newState.XAxis.Min);
            // Refresh repaints the chart immediately instead of waiting for the next Invalidate
            // cycle.
            zedGraphControl1.Refresh();
        }
        #endregion

        /// <summary>
        /// 波形打开时初始化事件点、木光标 辅光标、距离/损耗
        /// </summary>
        private void Init()
        {
            // A 2-point pair without its second marker is dropped, and so is a 4-point pair
            // without its fourth, because calculations need complete pairs.
            if (sorStruct.markTexts[0] != null && sorStruct.markTexts[1] == null)
            {
                sorStruct.markTexts[0] = null;
            }
            if (sorStruct.markTexts[2] != null && sorStruct.markTexts[3] == null)
            {
                sorStruct.markTexts[2] = null;
            }
            // Goes up to Length - 1 so the last markTexts entry (the cursor text) is left out; it
            // is rebuilt below.
            for (int i = 0; i < sorStruct.markTexts.Length - 1; i++)
            {
                if (sorStruct.markTexts[i] == null)
                {
                    this.btns[i].Enabled = false;
                    // One object is appended per marker slot, present or not, into the list that
                    // CreateGraph empties before a reload. The cursor text added below therefore
                    // always lands at index 4.
                    myPane.GraphObjList.Add(new TextObj());
                }
                else
                {
                    this.btns[i].Enabled = true;
                    // Markers loaded with the record are recolored to the configured marker color,
                    // so no selection highlight is carried over.
                    sorStruct.markTexts[i].FontSpec.FontColor = SetConfig.Instance.ColorConfig.EventMark;
                    myPane.GraphObjList.Add(sorStruct.markTexts[i]);
                }
            }
            // Group index is stored ×100000. Example: 146820 gives 1.4682.
            double iGroupIndex = (sorStruct.sor.FixedParams.iGroupIndex / (double)100000);//折射率
            // Example: iDataSpacing[0] = 500000 gives 2 × 500000 / 1e8 = 0.01 here, and its
            // inverse on the next line is 100.
            double sDataSpacing = 2 * sorStruct.sor.FixedParams.iDataSpacing[0] / Math.Pow(10, 8);//计算的结果单位到us  
            double iAcqOffsetDistance = 1 / sDataSpacing;//计算频率
            sDataSpacing *= Math.Pow(10, 4);//一个光标的距离所需的距离 ,脉冲光每脉冲所需的距离，注意单位的定义改过	
            int iCuts = list.Count;//单位时间所包含的片段数		
            //双光标之间的距离，及fWaveLength
            double velocityOfLight = 299.792458;//光速
            // fcut = samples × c / (2 × n × frequency), which works out to list.Count × c ×
            // iDataSpacing[0] / (n × 1e8). Example: 1000 samples, spacing 500000, n = 1.5 gives ≈
            // 999.3, so fWaveLength ≈ 0.9993 km at X = list.Count.
            double fcut = (double)((double)(iCuts * velocityOfLight)) / (2 * iGroupIndex * iAcqOffsetDistance);//单位每片段包含的距离
            fWaveLength = (float)fcut / 1000;//一个片段的距离,单位是km
            //初始化起点距离
            int num = 0;
            // A new trace is shown from X = 0, so the start box begins at 0 in the configured
            // decimals.
            tbSoure.Text = num.ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
            //初始化终点距离
            switch ((EnumDisUint)SetConfig.Instance.UnitConfig.DisUnit)
            {
                case EnumDisUint.KM:
                    tbEnd.Text = (fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                    break;
                case EnumDisUint.M:
                    tbEnd.Text = (fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                    break;
                case EnumDisUint.Mi:
                    tbEnd.Text = (fWaveLength / 1.609344).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                    break;
                case EnumDisUint.FT:
                    tbEnd.Text = (fWaveLength * 3280.839895 / 1000).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                    break;
            }
            #region   初始化光标
            // The first cursor sits at the first sample: a horizontal line at its level across the
            // view and a vertical line at list[0].X - 1 over the full height.
            PointPairList list1 = new PointPairList();
            PointPairList list2 = new PointPairList();
            PointPairList list3 = new PointPairList();//辅光标的竖线
            list1.Add(new PointPair(myPane.XAxis.Scale.Min, this.list[0].Y));
            list1.Add(new PointPair(myPane.XAxis.Scale.Max, this.list[0].Y));
            list2.Add(new PointPair(this.list[0].X - 1, myPane.YAxis.Scale.Min));
            list2.Add(new PointPair(this.list[0].X - 1, myPane.YAxis.Scale.Max));
            // The dashed secondary cursor sits at twice the cursor X, held at the right edge of
            // the view.
            list3.Add(new PointPair(((this.list[0].X - 1) * 2 > myPane.XAxis.Scale.Max ? myPane.XAxis.Scale.Max : this.list[0].X * 2), myPane.YAxis.Scale.Min));
            list3.Add(new PointPair(((this.list[0].X - 1) * 2 > myPane.XAxis.Scale.Max ? myPane.XAxis.Scale.Max : this.list[0].X * 2), myPane.YAxis.Scale.Max));
            myCurve_CursorX = myPane.AddCurve("", list1, Color.FromArgb(180, SetConfig.Instance.ColorConfig.CursorXY), SymbolType.None);//光标横线
            myCurve_CursorY = myPane.AddCurve("", list2, Color.FromArgb(180, SetConfig.Instance.ColorConfig.CursorXY), SymbolType.None);//光标竖线
            myCurve_SubCursorY = myPane.AddCurve("", list3, Color.FromArgb(100, SetConfig.Instance.ColorConfig.CursorXY), SymbolType.None, 0.1F);//辅光标竖线
            myCurve_SubCursorY.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            myCurve_SubCursorY.Line.Width = 0.1F;
            // The starting label is the distance of list[0].X - 1 scaled by the unit enum value.
            // DrawCursorXY rewrites it at the first click or cursor update.
            string strTemp = (((this.list[0].X - 1) / list.Count * fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum));
            // This TextObj becomes markTexts[4] and, being added after the four marker slots,
            // GraphObjList[4]. DrawCursorXY and the scroll and zoom handlers move it and change
            // its text.
            sorStruct.markTexts[4] = new TextObj(strTemp, this.list[0].X, myPane.YAxis.Scale.Max - myPane.YAxis.Scale.MajorStep * 0.03, CoordType.AxisXYScale, AlignH.Left, AlignV.Top, SetConfig.Instance.ColorConfig.CursorXY);
            myPane.GraphObjList.Add(sorStruct.markTexts[4]);
            // The horizontal and dashed lines follow the CursorCross and DoubleCursor settings.
            // The vertical cursor line has no setting and is always shown.
            myCurve_CursorX.IsVisible = SetConfig.Instance.WaveConfig.CursorCross;
            myCurve_SubCursorY.IsVisible = SetConfig.Instance.WaveConfig.DoubleCursor;
            #endregion
            //设置按钮是否可见
            btnClearTrace.Visible = true;
            btnClearMark.Visible = true;
            btnLNK.Visible = true;
            btnTPA.Visible = true;
            btnSFT.Visible = true;
            // Every newly loaded trace starts in two-point mode.
            bTPA = true;
            btn2dian.Visible = true;
            btn4dian.Visible = true;
            btn4dian.Enabled = true;
            btn1.Visible = true;
            btn2.Visible = true;
            btnY2.Visible = true;
            btn3.Visible = true;
            // A complete pair locks its placement mode, so a finished 2-point or 4-point set can't
            // be placed again until the markers are cleared.
            if (btn2.Enabled)
            {
                btn2dian.Enabled = false;
            }
            else
            {
                btn2dian.Enabled = true;
            }
            if (btn3.Enabled)
            {
                btn4dian.Enabled = false;
            }
            else
            {
                btn4dian.Enabled = true;
            }

            // Any selection or placement mode left over from the previous trace is dropped, so the
            // first click on a new trace only moves the cursor.
            btnStatus = BtnStatus.none;
            btn2or4 = Btn2or4.none;
            // The unit labels follow the configured distance unit. Any other enum value leaves
            // their previous text in place.
            if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.M)
            {
                txtUnitBegin.Text = "m";
                txtUnitEnd.Text = "m";
            }
            else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.KM)
            {
                txtUnitBegin.Text = "km";
                txtUnitEnd.Text = "km";
            }
            else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.Mi)
            {
                txtUnitBegin.Text = "mi";
                txtUnitEnd.Text = "mi";
            }
            else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.FT)
            {
                txtUnitBegin.Text = "ft";
                txtUnitEnd.Text = "ft";
            }
            // Slopes start hidden, and the old slope curves were already cleared by CreateGraph.
            this.bSlope = false;
            btnSFT.Image = (Image)Properties.Resources.SFT2;
        }

        /// <summary>
        /// 光标标记
        /// </summary>
        private void DrawMark(double x, double y)
        {
            //绘制
            if (btn2or4 != Btn2or4.none && sorStruct.markTexts[0] == null)
            {
                // The first click in either mode places ① exactly at the clicked sample, with no
                // clamp.
                sorStruct.markTexts[0] = new TextObj("①", x, y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center, SetConfig.Instance.ColorConfig.EventMark);
                sorStruct.markTexts[0].Tag = "MARK1";
                // Replaces the placeholder in slot 0, so drawing, hit testing and dragging all use
                // the same object as markTexts[0].
                myPane.GraphObjList[0] = sorStruct.markTexts[0];
            }
            else if (btn2or4 != Btn2or4.none && sorStruct.markTexts[1] == null)
            {
                // ② cannot sit left of ①, and its level is read from the trace again after the
                // clamp. Example: with ① at 300, a click at 250 puts ② at 300 with level
                // list[299].Y.
                if (x < (int)sorStruct.markTexts[0].Location.X)
                    x = (int)sorStruct.markTexts[0].Location.X;
                y = list[(int)x - 1].Y;
                sorStruct.markTexts[1] = new TextObj("②", x, y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center, SetConfig.Instance.ColorConfig.EventMark);
                sorStruct.markTexts[1].Tag = "MARK2";
                myPane.GraphObjList[1] = sorStruct.markTexts[1];
                // btn2 is disabled here and enabled again just below in 2-point mode. In 4-point
                // mode it stays disabled until ④ is placed.
                btn2.Enabled = false;
                // 2-point mode ends after ②; 4-point mode carries on to ③ and ④.
                if (btn2or4 == Btn2or4.btn2Dian)
                {
                    btn2or4 = Btn2or4.none;
                    btn2dian.Enabled = false;
                    btn1.Enabled = true;
                    btn2.Enabled = true;
                }
                // Results for ①-② are reported as soon as ② exists, even in 4-point mode where ③
                // and ④ are still to come.
                CalculateMarkInfo();
            }
            else if (btn2or4 == Btn2or4.btn4Dian && sorStruct.markTexts[2] == null)
            {
                if (x < (int)sorStruct.markTexts[1].Location.X)
                    x = (int)sorStruct.markTexts[1].Location.X;
                y = list[(int)x - 1].Y;
                // Placing ③ reports nothing new; the next update comes when ④ is placed.
                sorStruct.markTexts[2] = new TextObj("③", x, y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center, SetConfig.Instance.ColorConfig.EventMark);
                sorStruct.markTexts[2].Tag = "MARK3";
                myPane.GraphObjList[2] = sorStruct.markTexts[2];
            }
            else if (btn2or4 == Btn2or4.btn4Dian && sorStruct.markTexts[3] == null)
            {
                if (x < (int)sorStruct.markTexts[2].Location.X)
                    x = (int)sorStruct.markTexts[2].Location.X;
                y = list[(int)x - 1].Y;
                sorStruct.markTexts[3] = new TextObj("④", x, y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center, SetConfig.Instance.ColorConfig.EventMark);
                sorStruct.markTexts[3].Tag = "MARK4";
                myPane.GraphObjList[3] = sorStruct.markTexts[3];
                // Placing ④ ends placement, locks both mode buttons until the markers are cleared
                // and enables all four selection buttons.
                btn2or4 = Btn2or4.none;
                btn2dian.Enabled = false;
                btn4dian.Enabled = false;
                btn1.Enabled = true;
                btn2.Enabled = true;
                btnY2.Enabled = true;
                btn3.Enabled = true;
                CalculateMarkInfo();
            }
        }

        /// <summary>
        /// 设置光标的X，Y位置
        /// </summary>
        /// <param name="x">x轴位置</param>
        /// <param name="y">y轴位置</param>
        public void DrawCursorXY(double x, double y)
        {
            #region
            // Must run after Init, which creates the cursor curves and markTexts[4] written here.
            // Moving the cursor means clearing each line and adding its two points again.
            myCurve_CursorX.Clear();
            myCurve_CursorY.Clear();
            myCurve_SubCursorY.Clear();

            // The horizontal line spans only the current view, which is why the scroll, zoom and
            // zoom-button code redraws or stretches it when the range changes.
            myCurve_CursorX.AddPoint(new PointPair(myPane.XAxis.Scale.Min, y));//水平点
            myCurve_CursorX.AddPoint(new PointPair(myPane.XAxis.Scale.Max, y));//水平点
            myCurve_CursorY.AddPoint(new PointPair(x, myPane.YAxis.Scale.Min));//垂直点
            myCurve_CursorY.AddPoint(new PointPair(x, myPane.YAxis.Scale.Max));//垂直点
            // The secondary line sits at twice x, held at the right edge of the view.
            myCurve_SubCursorY.AddPoint(new PointPair((x * 2) > myPane.XAxis.Scale.Max ? myPane.XAxis.Scale.Max : (x * 2), myPane.YAxis.Scale.Min));//垂直点
            myCurve_SubCursorY.AddPoint(new PointPair((x * 2) > myPane.XAxis.Scale.Max ? myPane.XAxis.Scale.Max : (x * 2), myPane.YAxis.Scale.Max));//垂直点

            // The label is offset 3% of a major step right of the cursor and just under the top
            // edge.
            sorStruct.markTexts[4].Location = new Location(x + myPane.XAxis.Scale.MajorStep * 0.03, myPane.YAxis.Scale.Max - myPane.YAxis.Scale.MajorStep * 0.03, CoordType.AxisXYScale);
            string strTemp = "";
            // The same text feeds the chart label and the OnCursorDis listeners, and ImageRender
            // and GetProperties read it later from markTexts[4].
            switch ((EnumDisUint)SetConfig.Instance.UnitConfig.DisUnit)
            {
                case EnumDisUint.KM:
                    strTemp = ((x / list.Count) * fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                    break;
                case EnumDisUint.M:
                    strTemp = ((x / list.Count) * fWaveLength * (int)SetConfig.Instance.UnitConfig.DisUnit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                    break;
                case EnumDisUint.Mi:
                    strTemp = ((x / list.Count) * fWaveLength / 1.609344).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                    break;
                case EnumDisUint.FT:
                    strTemp = ((x / list.Count) * fWaveLength * 3280.839895).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum);
                    break;
            }
            sorStruct.markTexts[4].Text = strTemp;
            if (OnCursorDis != null)
            {
                OnCursorDis(strTemp);
            }
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
            #endregion
        }

        /// <summary>
        /// 获取电子链损耗
        /// </summary>
        /// <returns>电子链损耗</returns>
        public double GetChainLoss()
        {
            // Sums the loss of the whole event chain. It runs the same LSA fits per event as
            // CalculateEventInfo, but adds the results together instead of reporting them. Any
            // exception, such as an index outside the trace, makes the method return 0.
            try
            {
                // Returns 0 when no record has been loaded.
                if (sorStruct == null)
                    return 0;

                #region 单位换算
                // iDataSpacing is converted into the sample interval. Sample index = 2 × event
                // time / timeInterval.
                double timeInterval = (2 * sorStruct.sor.FixedParams.iDataSpacing[0] / Math.Pow(10, 8));//两点之间的时间间隔，单位为us
                double sFrequencyUse = 1 / timeInterval;//计算频率为脉冲光的频率，单位MHz
                timeInterval *= Math.Pow(10, 4);//光脉冲持续的时间，即去除脉冲光等待的那部分
                // Scales fitted slopes into per-km values. Example: frequency 40 gives 2.5.
                float fTheoreticalOffset = 2.5f / (float)(sFrequencyUse / 40);
                #endregion
                // Every array has one row per key event. The loop fills rows 0 to count - 2
                // because each step also reads event i + 1, so the last row stays zero.
                float[,] floatInfo = new float[sorStruct.sor.KeyEvents.sKeyEventTotalNum, 2];//保存最小二乘法计算结果
                float[,] chainLoss = new float[sorStruct.sor.KeyEvents.sKeyEventTotalNum, 2];//保存最小二乘法计算结果
                double[] accumulateEventDisAdded = new double[sorStruct.sor.KeyEvents.sKeyEventTotalNum];
                double[] eventLocaSlopeArr = new double[sorStruct.sor.KeyEvents.sKeyEventTotalNum];
                #region 循环一次：求最小二乘，求累加相关事件加上的距离，求点信息中的幅度斜率
                for (int i = 0; i < sorStruct.sor.KeyEvents.sKeyEventTotalNum - 1; i++)
                {
                    int markerLoca1 = (int)(2 * sorStruct.sor.KeyEvents.pKeyEventInfo[i].iMarkerLoca1 / timeInterval);
                    int markerLoca2 = (int)(2 * sorStruct.sor.KeyEvents.pKeyEventInfo[i].iMarkerLoca2 / timeInterval);//光标B位置
                    int markerLoca3 = (int)(2 * sorStruct.sor.KeyEvents.pKeyEventInfo[i + 1].iMarkerLoca1 / timeInterval);//光标C位置
                    int markerLoca4 = (int)(2 * sorStruct.sor.KeyEvents.pKeyEventInfo[i + 1].iMarkerLoca2 / timeInterval);//光标D位置
                    // The fit skips the first 40% of the gap after marker B. Example: B = 100, D =
                    // 200 gives temp 40, start m = 140.
                    double temp = Math.Floor(0.4 * (markerLoca4 - markerLoca2));//如果到达某个事件点的距离小于1km
                    int m = (int)(markerLoca2 + temp);
                    int n = 0;
                    // The last 5 samples before D are also left out when there is room. The
                    // example above gives n = 55, samples 140-194.
                    if ((int)(markerLoca4 - markerLoca2 - temp - 5) > 0)
                    {
                        n = (int)(markerLoca4 - markerLoca2 - temp - 5);
                    }
                    else
                    {
                        // When fewer than 6 samples would remain, the 5-sample margin is dropped.
                        // Example: B = 100 and D = 108 give temp 3 and 0 left after the margin, so
                        // n = 5.
                        n = (int)(markerLoca4 - markerLoca2 - temp);
                    }
                    float[] dataTemp = new float[n];
                    for (int j = 0; j < n; j++)
                    {
                        dataTemp[j] = (float)list[m + j].Y;
                    }
                    float[] floatTemp = new float[2];
                    // The results are used below as slope in [0] and offset in [1], so a line's
                    // level at sample x is [0] × x + [1].
                    Algorithm_Info.LineFit(dataTemp, n, m, floatTemp);
                    floatInfo[i, 0] = floatTemp[0];
                    floatInfo[i, 1] = floatTemp[1];
                    // Event 0 has no step loss. Its segment loss is the fitted slope × (B - total
                    // data points), that is the fitted level at B minus the level at the last data
                    // point.
                    if (i == 0)
                    {
                        //衰减点的累加值为0;
                        chainLoss[0, 0] = 0;
                        //光纤起始点的损耗情况
                        chainLoss[0, 1] = (floatInfo[0, 0] * markerLoca2 - floatInfo[0, 0] * sorStruct.sor.DataPoints.iDataPointsTotalNum);

                        eventLocaSlopeArr[0] = -floatInfo[0, 0] * 1000 / fTheoreticalOffset;//第一个事件的斜率值
                        accumulateEventDisAdded[0] = chainLoss[0, 0];//衰减点的累加值为0;
                        // A first-segment slope over 1.5 is capped, and the loss is recomputed
                        // from the capped slope over the span A to C.
                        if (Math.Abs(eventLocaSlopeArr[0]) > 1.5)
                        {
                            eventLocaSlopeArr[0] = 1.5;
                            // Example: capped slope 1.5, C - A = 2000 samples and offset 2.5 give
                            // 1.5 × 2000 / 1000 × 2.5 = 7.5.
                            chainLoss[0, 1] = (float)(eventLocaSlopeArr[0] * (markerLoca3 - markerLoca1) / 1000 * fTheoreticalOffset);
                        }
                    }
                    else
                    {
                        // The window from the previous event is fitted again, and the event loss
                        // is the step between the two fitted lines at B.
                        int markerLoca5 = (int)(2 * sorStruct.sor.KeyEvents.pKeyEventInfo[i - 1].iMarkerLoca3 / timeInterval);//上一个事件的C点位置
                        temp = Math.Floor(0.4 * (markerLoca2 - markerLoca5));
                        int o = (int)(markerLoca5 + temp);
                        int p = (int)(markerLoca2 - markerLoca5 - temp - 5);
                        // p has no small-window fallback. A negative p throws when the array is
                        // created, and the catch then returns 0.
                        float[] dataTemp2 = new float[p];
                        for (int k = 0; k < p; k++)
                        {
                            dataTemp2[k] = (float)list[o + k].Y;
                        }
                        Algorithm_Info.LineFit(dataTemp2, p, o, floatTemp);
                        // Row i - 1 is overwritten with this refit, so the step at B compares the
                        // line fitted before the event with the one fitted after it.
                        floatInfo[i - 1, 0] = floatTemp[0];
                        floatInfo[i - 1, 1] = floatTemp[1];
                        chainLoss[i, 0] = (floatInfo[i - 1, 0] * markerLoca2 + floatInfo[i - 1, 1]) - (floatInfo[i, 0] * markerLoca2 + floatInfo[i, 1]);
                        // The segment loss after event i is the fitted level at B minus the fitted
                        // level at D, that is slope × (B - D).
                        chainLoss[i, 1] = floatInfo[i, 0] * (markerLoca2 - markerLoca4);
                        eventLocaSlopeArr[i] = -floatInfo[i, 0] * 1000 / fTheoreticalOffset;
                        // This running sum is tracked alongside the losses but does not feed the
                        // returned total.
                        accumulateEventDisAdded[i] = accumulateEventDisAdded[i - 1] + chainLoss[i - 1, 1];//相关事件加上的距离累加
                    }
                }

                #endregion
                #region
                double chainLossResult = 0;
                // The total adds both columns of every row except event 0's step column. Unfilled
                // rows are zero and add nothing.
                for (int i = 0; i < sorStruct.sor.KeyEvents.sKeyEventTotalNum; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        //第一个事件点的情况（负值）不用加入到结果中去
                        if (i == 0 && j == 0) continue;
                        chainLossResult += chainLoss[i, j];
                    }
                }
                return chainLossResult;
                #endregion
            }
            catch (Exception) { return 0; }
        }
        #region 计算TPA,LSA,计算TSR,计算PP,PS
        /// <summary>
        /// Computes per-event results with LSA (fits skipping the first 40% of each gap) or TPA (a
        /// line from B to the mean level between the next event's A and B). Only events 1 to count
        /// - 2 are reported; event 0 is only the base of the running total.
        /// </summary>
        private void CalculateEventInfo()
        {
            #region 单位换算
            // Uses the same sample conversion and per-km scaling as GetChainLoss, so both give the
            // same event positions.
            double timeInterval = (2 * sorStruct.sor.FixedParams.iDataSpacing[0] / Math.Pow(10, 8));//两点之间的时间间隔，单位为us
            double sFrequencyUse = 1 / timeInterval;//计算频率为脉冲光的频率，单位MHz
            timeInterval *= Math.Pow(10, 4);//光脉冲持续的时间，即去除脉冲光等待的那部分
            float fTheoreticalOffset = 2.5f / (float)(sFrequencyUse / 40);
            #endregion
            #region
            // bLSA is tested first, so LSA runs whenever it is set, whatever bTPA holds.
            if (bLSA)
            {
                string Slope, Loss, RLoss;//距离、斜率、损耗、平均；
                Slope = "___.___";
                Loss = "___.___";
                RLoss = "___.___";
                float[,] floatInfo = new float[sorStruct.sor.KeyEvents.sKeyEventTotalNum, 2];//保存最小二乘法计算结果
                float[,] chainLoss = new float[sorStruct.sor.KeyEvents.sKeyEventTotalNum, 2];//保存最小二乘法计算结果
                double[] accumulateEventDisAdded = new double[sorStruct.sor.KeyEvents.sKeyEventTotalNum];
                double[] eventLocaSlopeArr = new double[sorStruct.sor.KeyEvents.sKeyEventTotalNum];
                // This loop repeats GetChainLoss's fitting step by step, but reports each event
                // row as it goes instead of summing the rows.
                for (int i = 0; i < sorStruct.sor.KeyEvents.sKeyEventTotalNum - 1; i++)
                {
                    int markerLoca1 = (int)(2 * sorStruct.sor.KeyEvents.pKeyEventInfo[i].iMarkerLoca1 / timeInterval);//光标A位置
                    int markerLoca2 = (int)(2 * sorStruct.sor.KeyEvents.pKeyEventInfo[i].iMarkerLoca2 / timeInterval);//光标B位置
                    int markerLoca3 = (int)(2 * sorStruct.sor.KeyEvents.pKeyEventInfo[i + 1].iMarkerLoca1 / timeInterval);//光标C位置
                    int markerLoca4 = (int)(2 * sorStruct.sor.KeyEvents.pKeyEventInfo[i + 1].iMarkerLoca2 / timeInterval);//光标D位置
                    double temp = Math.Floor(0.4 * (markerLoca4 - markerLoca2));//如果到达某个事件点的距离小于1km
                    int m = (int)(markerLoca2 + temp);
                    int n = 0;
                    if ((int)(markerLoca4 - markerLoca2 - temp - 5) > 0)
                    {
                        n = (int)(markerLoca4 - markerLoca2 - temp - 5);
                    }
                    else
                    {
                        n = (int)(markerLoca4 - markerLoca2 - temp);
                    }
                    float[] dataTemp = new float[n];
                    for (int j = 0; j < n; j++)
                    {
                        dataTemp[j] = (float)list[m + j].Y;
                    }
                    float[] floatTemp = new float[2];
                    Algorithm_Info.LineFit(dataTemp, n, m, floatTemp);
                    floatInfo[i, 0] = floatTemp[0];
                    floatInfo[i, 1] = floatTemp[1];
                    if (i == 0)
                    {
                        chainLoss[0, 0] = 0;//衰减点的累加值为0;
                        //光纤起始点的损耗情况
                        chainLoss[0, 1] = (floatInfo[0, 0] * markerLoca2 - floatInfo[0, 0] * sorStruct.sor.DataPoints.iDataPointsTotalNum);

                        eventLocaSlopeArr[0] = -floatInfo[0, 0] * 1000 / fTheoreticalOffset;//第一个事件的斜率值
                        accumulateEventDisAdded[0] = chainLoss[0, 0];//衰减点的累加值为0;
                        if (Math.Abs(eventLocaSlopeArr[0]) > 1.5)
                        {
                            eventLocaSlopeArr[0] = 1.5;
                            chainLoss[0, 1] = (float)(eventLocaSlopeArr[0] * (markerLoca3 - markerLoca1) / 1000 * fTheoreticalOffset);
                        }
                    }
                    else
                    {
                        int markerLoca5 = (int)(2 * sorStruct.sor.KeyEvents.pKeyEventInfo[i - 1].iMarkerLoca3 / timeInterval);//上一个事件的C点位置
                        temp = Math.Floor(0.4 * (markerLoca2 - markerLoca5));
                        int o = (int)(markerLoca5 + temp);
                        int p = (int)(markerLoca2 - markerLoca5 - temp - 5);
                        float[] dataTemp2 = new float[p];
                        for (int k = 0; k < p; k++)
                        {
                            dataTemp2[k] = (float)list[o + k].Y;
                        }
                        Algorithm_Info.LineFit(dataTemp2, p, o, floatTemp);
                        floatInfo[i - 1, 0] = floatTemp[0];
                        floatInfo[i - 1, 1] = floatTemp[1];
                        chainLoss[i, 0] = (floatInfo[i - 1, 0] * markerLoca2 + floatInfo[i - 1, 1]) - (floatInfo[i, 0] * markerLoca2 + floatInfo[i, 1]);
                        chainLoss[i, 1] = floatInfo[i, 0] * (markerLoca2 - markerLoca4);
                        eventLocaSlopeArr[i] = -floatInfo[i, 0] * 1000 / fTheoreticalOffset;
                        // Only positive slopes are capped for later events; the first event caps
                        // by absolute value.
                        if (eventLocaSlopeArr[i] > 1.5)
                        {
                            eventLocaSlopeArr[i] = 1.5;
                        }
                        accumulateEventDisAdded[i] = accumulateEventDisAdded[i - 1] + chainLoss[i - 1, 1];//相关事件加上的距离累加	
                        #region

                        // The array sent is step loss at B, running sum of earlier segment losses
                        // and capped slope, in that order, each to three decimals.
                        Slope = chainLoss[i, 0].ToString("0.000");//损耗系数				
                        Loss = accumulateEventDisAdded[i].ToString("0.000");//距离
                        RLoss = eventLocaSlopeArr[i].ToString("0.000");//斜率
                        // Listeners get one call per event from 1 to count - 2; nothing is raised
                        // for event 0 or for the last event.
                        if (this.OnLSAEventInfoChanged != null)
                            this.OnLSAEventInfoChanged(i, new string[] { Slope, Loss, RLoss });
                        #endregion
                    }
                }
            }
            #endregion
            #region
            else//计算TPA
            {
                string Slope, Loss, RLoss;//距离、斜率、损耗、平均；
                Slope = "___.___";
                Loss = "___.___";
                RLoss = "___.___";
                float[,] floatInfo = new float[sorStruct.sor.KeyEvents.sKeyEventTotalNum, 2];//保存最小二乘法计算结果
                float[,] chainLoss = new float[sorStruct.sor.KeyEvents.sKeyEventTotalNum, 2];//保存最小二乘法计算结果
                double[] accumulateEventDisAdded = new double[sorStruct.sor.KeyEvents.sKeyEventTotalNum];
                double[] eventLocaSlopeArr = new double[sorStruct.sor.KeyEvents.sKeyEventTotalNum];
                for (int i = 0; i < sorStruct.sor.KeyEvents.sKeyEventTotalNum - 1; i++)
                {
                    int markerLoca1 = (int)(2 * sorStruct.sor.KeyEvents.pKeyEventInfo[i].iMarkerLoca1 / timeInterval);//上一个事件B位置
                    int markerLoca2 = (int)(2 * sorStruct.sor.KeyEvents.pKeyEventInfo[i].iMarkerLoca2 / timeInterval);
                    int markerLoca3 = (int)(2 * sorStruct.sor.KeyEvents.pKeyEventInfo[i + 1].iMarkerLoca1 / timeInterval);//下一个时间A位置
                    int markerLoca4 = (int)(2 * sorStruct.sor.KeyEvents.pKeyEventInfo[i + 1].iMarkerLoca2 / timeInterval);//光标D位置
                    double temp = Math.Floor(0.4 * (markerLoca4 - markerLoca3));//如果到达某个事件点的距离小于1km
                    // TPA averages the samples from C up to D - 1 and fits a straight line from
                    // that mean (at C) to the level at B.
                    int m = markerLoca3;
                    int n = markerLoca4 - markerLoca3 - 1;//C点和D点之间的差值
                    float floatTemp1 = 0;
                    for (int j = 0; j < n; j++)
                    {
                        floatTemp1 += (float)list[m + j].Y;//将所有点的点值相加
                    }
                    // If D - C is 1 or less, n ≤ 0 and the mean is not a number.
                    float result1 = floatTemp1 / n;//C点和D点之间的平均值
                    float[] floatTemp3 = new float[2];
                    // Builds the line through the mean level at C and the raw level at B, and
                    // stores its slope and offset in row i.
                    Algorithm_Info.LineFitTwoPoint(result1, markerLoca3, (float)list[markerLoca2].Y, markerLoca2, floatTemp3);
                    floatInfo[i, 0] = floatTemp3[0];
                    floatInfo[i, 1] = floatTemp3[1];
                    if (i == 0)
                    {
                        chainLoss[0, 0] = 0;//衰减点的累加值为0;
                        chainLoss[0, 1] = (floatInfo[0, 0] * markerLoca2 - floatInfo[0, 0] * sorStruct.sor.DataPoints.iDataPointsTotalNum);
                        eventLocaSlopeArr[0] = -floatInfo[0, 0] * 1000 / fTheoreticalOffset;
                        accumulateEventDisAdded[0] = chainLoss[0, 0];//衰减点的累加值为0;
                        if (Math.Abs(eventLocaSlopeArr[0]) > 1.5)
                        {
                            eventLocaSlopeArr[0] = 1.5;
                            chainLoss[0, 1] = (float)(eventLocaSlopeArr[0] * (markerLoca3 - markerLoca1) / 1000 * fTheoreticalOffset);
                        }
                    }
                    else
                    {
                        // With a single line, the step loss is its change from B to C, which
                        // equals slope × (B - C).
                        chainLoss[i, 0] = (floatInfo[i, 0] * markerLoca2 + floatInfo[i, 1]) - (floatInfo[i, 0] * markerLoca3 + floatInfo[i, 1]);
                        chainLoss[i, 1] = floatInfo[i, 0] * (markerLoca2 - markerLoca4);
                        eventLocaSlopeArr[i] = -floatInfo[i, 0] * 1000 / fTheoreticalOffset;
                        if (eventLocaSlopeArr[i] > 1.5)
                        {
                            eventLocaSlopeArr[i] = 1.5;
                        }
                        accumulateEventDisAdded[i] = accumulateEventDisAdded[i - 1] + chainLoss[i - 1, 1];//相关事件加上的距离累加		
                        #region 计算结果
                        Slope = chainLoss[i, 0].ToString("0.000");//损耗系数	
                        Loss = accumulateEventDisAdded[i].ToString("0.000");//距离
                        RLoss = eventLocaSlopeArr[i].ToString("0.000");//斜率
                        if (this.OnTPAEventInfoChanged != null)
                            this.OnTPAEventInfoChanged(i, new string[] { Slope, Loss, RLoss });
                        #endregion
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Recomputes the marker results from the marker slots. Pair ①-② gives loss, distance,
        /// attenuation and return loss. Pair ③-④ gives its own loss, distance and attenuation, plus
        /// splice loss at ② between the two fitted lines. The results are then passed to
        /// OnCalMarkInfo in a fixed order of 8 strings.
        /// </summary>
        private void CalculateMarkInfo()
        {
            //计算结果
            #region
            System.Drawing.PointF[] p = new System.Drawing.PointF[4];
            // Positions come from the GraphObjList slots that drags and pans move. The points of a
            // missing pair stay at (0, 0), and the checks below never read them.
            if (sorStruct.markTexts[1] != null)
            {
                p[0] = new System.Drawing.PointF((float)myPane.GraphObjList[0].Location.X, (float)myPane.GraphObjList[0].Location.Y);
                p[1] = new System.Drawing.PointF((float)myPane.GraphObjList[1].Location.X, (float)myPane.GraphObjList[1].Location.Y);
            }
            if (sorStruct.markTexts[3] != null)
            {
                p[2] = new System.Drawing.PointF((float)myPane.GraphObjList[2].Location.X, (float)myPane.GraphObjList[2].Location.Y);
                p[3] = new System.Drawing.PointF((float)myPane.GraphObjList[3].Location.X, (float)myPane.GraphObjList[3].Location.Y);
            }
            #endregion
            // bTPA is tested first here, so TPA wins when both flags are set. When neither flag is
            // set, no string changes and the old values are sent again.
            if (bTPA)
            {
                #region TPA
                if (sorStruct.markTexts[1] != null)
                {
                    float fTmp = 0;
                    // Sums raw levels from ① up to (not including) ②; return loss scales this sum
                    // against the level at ①.
                    for (int i = (int)p[0].X; i < (int)p[1].X; i++)
                    {
                        // Example: ① at 100 and ② at 104 add list[100] through list[103], four
                        // samples.
                        fTmp += (float)list[i].Y;
                    }
                    // When the level at ① is exactly 0, the sum is divided by 1 instead.
                    if (p[0].Y != 0)
                    {
                        sReturnLoss = (-64 + 10 * Math.Log10(fTmp / p[0].Y)).ToString("0.000");
                    }
                    else
                    {
                        sReturnLoss = (-64 + 10 * Math.Log10(fTmp / 1)).ToString("0.000");
                    }
                    
                    // TPA loss is the level drop between the two marker samples; no fitting is
                    // done.
                    sLoss12 = ((p[0].Y - p[1].Y)).ToString("0.000");
                    // Distance in km: sample difference × fWaveLength / list.Count. Example: 250
                    // samples of 1000 at 20 km gives 5.000.
                    sDistance12 = ((p[1].X - p[0].X) * fWaveLength / list.Count).ToString("0.000");
                    // Divides the already rounded strings, so the attenuation matches the
                    // displayed values. A zero distance gives infinity or NaN.
                    sAttenuationFactor12 = ((float.Parse(sLoss12) / float.Parse(sDistance12))).ToString("0.000");
                    this.pfSlope1.X = p[0].X;
                    this.pfSlope1.Y = p[0].Y;
                    this.pfSlope21.X = p[1].X;
                    this.pfSlope21.Y = p[1].Y;
                }
                else
                {
                    // Without ②, the ①-② results and the splice loss become empty strings, meaning
                    // they do not apply. Return loss keeps its last value.
                    sLoss12 = "";
                    sDistance12 = "";
                    sAttenuationFactor12 = "";
                    sSpliceLoss = "";
                }
                if (sorStruct.markTexts[3] != null)
                {
                    // Once a second pair exists, return loss is no longer reported.
                    sReturnLoss = "";
                    System.Drawing.PointF p1 = p[2];
                    System.Drawing.PointF p2 = p[3];
                    double[] mn = new double[2];
                    // Index 1 of the result is used as the slope and index 0 as the offset, as in
                    // m × X + n below.
                    mn = PublicFunction.MultiLineTPA(p1,p2);
                    double m = (double)mn[1];
                    double n = (double)mn[0];

                    double[] m1n1 = new double[2];
                    System.Drawing.PointF p3 = p[0];
                    System.Drawing.PointF p4 = p[1];
                    m1n1 = PublicFunction.MultiLineTPA(p3, p4);
                    double m1 = (double)m1n1[1];
                    double n1 = (double)m1n1[0];

                    // Splice loss is the gap at marker ② between line ①-② and line ③-④ extended
                    // back to that X.
                    sSpliceLoss = (((m1 * p[1].X + n1) - (m * p[1].X + n))).ToString("0.000");
                    // Loss ③-④ is read from that line at the two marker X values, not from the raw
                    // levels.
                    sLoss23 = (((m * p[2].X + n) - (m * p[3].X + n))).ToString("0.000");
                    sDistance23 = ((p[3].X - p[2].X) * fWaveLength / list.Count).ToString("0.000");
                    sAttenuationFactor23 = ((float.Parse(sLoss23) / float.Parse(sDistance23))).ToString("0.000");
                    this.pfSlope22.X = p[2].X;
                    this.pfSlope22.Y = (float)(m * p[2].X + n);
                    this.pfSlope3.X = p[3].X;
                    this.pfSlope3.Y = (float)(m * p[3].X + n);
                }
                else
                {
                    sLoss23 = "";
                    sDistance23 = "";
                    sAttenuationFactor23 = "";
                }
                #endregion
            }
            else if (bLSA)
            {
                #region LSA
                if (sorStruct.markTexts[1] != null)
                {
                    sSpliceLoss = "";
                    // LSA fits the samples from ① up to ②. ① and ② at the same X give an empty
                    // window.
                    double[] x2arr = new double[(int)(p[1].X - p[0].X)];
                    double[] y2arr = new double[(int)(p[1].X - p[0].X)];
                    double[] xresult = new double[2];
                    for (int i = 0; i < (int)(p[1].X - p[0].X); i++)
                    {
                        x2arr[i] = list[(int)p[0].X + i].X;
                        y2arr[i] = list[(int)p[0].X + i].Y;
                    }
                    // The window holds the real X values of the samples from ① up to ②. The result
                    // is used with [1] as slope and [0] as offset.
                    xresult = PublicFunction.MultiLineLSA(x2arr, y2arr, (int)(p[1].X - p[0].X), 1);
                    double m = (double)xresult[1];
                    double n = (double)xresult[0];
                    
                    float fTmp = 0;
                    for (int i = (int)p[0].X; i < (int)p[1].X; i++)
                    {
                        fTmp += (float)list[i].Y;
                    }
                    if (p[0].Y != 0)
                    {
                        sReturnLoss = (-64 + 10 * Math.Log10(fTmp / p[0].Y)).ToString("0.000");
                    }
                    else
                    {
                        sReturnLoss = (-64 + 10 * Math.Log10(fTmp / 1)).ToString("0.000");
                    }

                    // LSA loss is the fitted line's drop between the markers, so noise at a single
                    // sample does not count.
                    sLoss12 = ((m * p[0].X + n - (m * p[1].X + n))).ToString("0.000");
                    sDistance12 = ((p[1].X - p[0].X) * fWaveLength / list.Count).ToString("0.000");
                    sAttenuationFactor12 = ((float.Parse(sLoss12) / float.Parse(sDistance12))).ToString("0.000");

                    this.pfSlope1.X = p[0].X;
                    this.pfSlope1.Y = (float)(m * p[0].X + n);
                    this.pfSlope21.X = p[1].X;
                    this.pfSlope21.Y = (float)(m * p[1].X + n);
                }
                else
                {
                    sLoss12 = "";
                    sDistance12 = "";
                    sAttenuationFactor12 = "";
                    sSpliceLoss = "";
                }
                if (sorStruct.markTexts[3] != null)
                {
                    sReturnLoss = "";
                    // Pair ③-④ is fitted over its own window, then ①-② is refitted, so the splice
                    // loss compares the two fitted lines at ②.
                    double[] x2arr1 = new double[(int)(p[3].X - p[2].X)];
                    double[] y2arr1 = new double[(int)(p[3].X - p[2].X)];
                    for (int i = 0; i < (int)(p[3].X - p[2].X); i++)
                    {
                        x2arr1[i] = list[(int)p[2].X + i].X;
                        y2arr1[i] = list[(int)p[2].X + i].Y;
                    }
                    double[] x1result = new double[2];
                    x1result = PublicFunction.MultiLineLSA(x2arr1, y2arr1, (int)(p[3].X - p[2].X), 1);
                    double m = (double)x1result[1];
                    double n = (double)x1result[0];
                    double[] x2result = new double[2];

                    double[] x2arr2 = new double[(int)(p[1].X - p[0].X)];
                    double[] y2arr2 = new double[(int)(p[1].X - p[0].X)];
                    for (int i = 0; i < (int)(p[1].X - p[0].X); i++)
                    {
                        x2arr2[i] = list[(int)p[0].X + i].X;
                        y2arr2[i] = list[(int)p[0].X + i].Y;
                    }
                    double[] xresult = new double[2];
                    xresult = PublicFunction.MultiLineLSA(x2arr2, y2arr2, (int)(p[1].X - p[0].X), 1);


                    double n1 = (double)xresult[0];
                    double m1 = (double)xresult[1];

                    sSpliceLoss = (((m1 * p[1].X + n1) - (m * p[1].X + n))).ToString("0.000");
                    sLoss23 = (((m * p[2].X + n) - (m * p[3].X + n))).ToString("0.000");
                    sDistance23 = ((p[3].X - p[2].X) * fWaveLength / list.Count).ToString("0.000");
                    sAttenuationFactor23 = ((float.Parse(sLoss23) / float.Parse(sDistance23))).ToString("0.000");
                    this.pfSlope22.X = p[2].X;
                    this.pfSlope22.Y = (float)(m * p[2].X + n);
                    this.pfSlope3.X = p[3].X;
                    this.pfSlope3.Y = (float)(m * p[3].X + n);
                }
                else
                {
                    sLoss23 = "";
                    sDistance23 = "";
                    sAttenuationFactor23 = "";
                }
                #endregion
            }
            // The same eight strings are stored in the fields, so ImageRender and GetProperties
            // later read what the listeners received.
            if (OnCalMarkInfo != null)
            {
                string[] strInfo = new string[] { sSpliceLoss, sReturnLoss, sLoss12, sDistance12, sAttenuationFactor12, sLoss23, sDistance23, sAttenuationFactor23 };
                OnCalMarkInfo(strInfo);
            }
        }
        #endregion
        /// <summary>
        /// 创建空的曲线
        /// </summary>
        public void CreateEmptyGraph()
        {
            // Only reapplies the colors and grid settings; curves, markers and zoom stay as they
            // are.
            myPane.Chart.Fill = new Fill(SetConfig.Instance.ColorConfig.PanelBackGround);
            myPane.XAxis.MajorGrid.Color = Color.FromArgb(100, SetConfig.Instance.ColorConfig.PanelGridColor);
            myPane.YAxis.MajorGrid.Color = Color.FromArgb(100, SetConfig.Instance.ColorConfig.PanelGridColor);
            myPane.XAxis.MajorGrid.IsVisible = SetConfig.Instance.WaveConfig.GridVisible;
            myPane.YAxis.MajorGrid.IsVisible = SetConfig.Instance.WaveConfig.GridVisible;
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
        }

        /// <summary>
        /// 创建曲线
        /// </summary>
        public void CreateGraph(SOR_STRUCT _sor, int inx)
        {
            list = _sor.ptList.Clone();
            // Example: a trace peak of 42 dB gives 47; 58 dB gives 60.
            yListMax = GetListMax() + 5 > 60 ? 60 : GetListMax() + 5;
            // Held by reference, so markers placed later are stored in the caller's markTexts
            // array.
            this.sorStruct = _sor;
            this.colors = new Color[] { SetConfig.Instance.ColorConfig.WaveOne, SetConfig.Instance.ColorConfig.WaveTwo, SetConfig.Instance.ColorConfig.WaveThree, SetConfig.Instance.ColorConfig.WaveFour };
            myPane.Chart.Fill = new Fill(SetConfig.Instance.ColorConfig.PanelBackGround);
            myPane.XAxis.MajorGrid.Color = Color.FromArgb(100, SetConfig.Instance.ColorConfig.PanelGridColor);
            myPane.YAxis.MajorGrid.Color = Color.FromArgb(100, SetConfig.Instance.ColorConfig.PanelGridColor);
            myPane.XAxis.MajorGrid.IsVisible = SetConfig.Instance.WaveConfig.GridVisible;
            myPane.YAxis.MajorGrid.IsVisible = SetConfig.Instance.WaveConfig.GridVisible;
            // The zoom history from the previous trace does not apply to the new one.
            myPane.ZoomStack.Clear();
            myPane.XAxis.Scale.Min = 0;
            myPane.XAxis.Scale.Max = list.Count;
            // maxLength becomes list.Count to match the full view set just above.
            getMaxLength();
            myPane.YAxis.Scale.Min = 0;
            myPane.YAxis.Scale.Max = yListMax;
            //定义缩放值
            moveYMinValue[0] = 0;
            // Index 0 of the zoom arrays starts at the full range: 0..yListMax on Y and
            // 0..list.Count on X.
            moveYMaxValue[0] = yListMax;
            moveXMinValue[0] = 0;
            moveXMaxValue[0] = list.Count;
            // Zoom has been off since the constructor or CloseGraph and is enabled once a trace
            // exists.
            zedGraphControl1.IsEnableZoom = true;
            if (!zedGraphControl1.IsEnableWheelZoom) zedGraphControl1.IsEnableWheelZoom = true;
            if (this.myCurve == null)
            {
                // Handlers are attached only on the first load, when myCurve is still null; later
                // loads only clear the pane, so the handlers never fire twice.
                zedGraphControl1.MouseMove += new MouseEventHandler(zgc_MouseMove);
                zedGraphControl1.MouseClick += new MouseEventHandler(zgc_MouseClick);
                zedGraphControl1.MouseDownEvent += new ZedGraphControl.ZedMouseEventHandler(zgc_MouseDownEvent);
                zedGraphControl1.MouseUpEvent += new ZedGraphControl.ZedMouseEventHandler(zgc_MouseUpEvent);
                zedGraphControl1.ZoomEvent += new ZedGraphControl.ZoomEventHandler(zgc_ZoomEvent);
                zedGraphControl1.ScrollEvent += new ScrollEventHandler(zgc_ScrollEvent);
                zedGraphControl1.PointValueEvent += new ZedGraphControl.PointValueHandler(MyPointValueHandler);
                btn2dian.Click += new System.EventHandler(this.btn2dian_Click);
                btn1.Click += new System.EventHandler(this.btn_Click);
                btn2.Click += new System.EventHandler(this.btn_Click);
                btn4dian.Click += new System.EventHandler(this.btn4dian_Click);
                btnY2.Click += new System.EventHandler(this.btn_Click);
                btn3.Click += new System.EventHandler(this.btn_Click);
            }
            else
            {
                // On a reload, every curve and graph object is removed and the old cursor and
                // slope curves are cleared. Init then creates new ones.
                myPane.CurveList.Clear();
                myCurve.Clear();
                myCurve_CursorX.Clear();
                myCurve_CursorY.Clear();
                myCurve_SubCursorY.Clear();
                myPane.GraphObjList.Clear();
                if (this.myCurve_Slope1 != null)
                {
                    myCurve_Slope1.Clear();
                }
                if (this.myCurve_Slope2 != null)
                {
                    myCurve_Slope2.Clear();
                }
            }
            // Must be added before Init, which adds the cursor curves after it.
            myCurve = myPane.AddCurve("", list, this.colors[inx], SymbolType.None);
            currentIndex = 0;
            // Init needs list and sorStruct set above and an empty GraphObjList. CalculateMarkInfo
            // then reports results for any markers that came with the record.
            Init();
            CalculateMarkInfo();
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
        }
        /// <summary>
        /// Loads a trace that has two extra lines (blue and red) and plots those instead of ptList.
        /// ptList is still used for cursor and marker levels. yListMax is kept from the previous
        /// load.
        /// </summary>
        public void CreateGraph1(SOR_STRUCT _sor)
        {
            list = _sor.ptList.Clone();

            list2 = new PointPairList[2];
            // The record must carry at least two extra lists in ptlist2.
            list2[0] = _sor.ptlist2[0].Clone();
            list2[1] = _sor.ptlist2[1].Clone();
            this.sorStruct = _sor;
            this.colors = new Color[] { SetConfig.Instance.ColorConfig.WaveOne, SetConfig.Instance.ColorConfig.WaveTwo, SetConfig.Instance.ColorConfig.WaveThree, SetConfig.Instance.ColorConfig.WaveFour };
            myPane.Chart.Fill = new Fill(SetConfig.Instance.ColorConfig.PanelBackGround);
            myPane.XAxis.MajorGrid.Color = Color.FromArgb(100, SetConfig.Instance.ColorConfig.PanelGridColor);
            myPane.YAxis.MajorGrid.Color = Color.FromArgb(100, SetConfig.Instance.ColorConfig.PanelGridColor);
            myPane.XAxis.MajorGrid.IsVisible = SetConfig.Instance.WaveConfig.GridVisible;
            myPane.YAxis.MajorGrid.IsVisible = SetConfig.Instance.WaveConfig.GridVisible;
            myPane.ZoomStack.Clear();
            myPane.XAxis.Scale.Min = 0;
            myPane.XAxis.Scale.Max = list.Count;
            myPane.YAxis.Scale.Min = 0;
            myPane.YAxis.Scale.Max = yListMax;
            moveYMinValue[0] = 0;
            moveYMaxValue[0] = yListMax;
            moveXMinValue[0] = 0;
            moveXMaxValue[0] = list.Count;
            getMaxLength();
            zedGraphControl1.IsEnableZoom = true;
            if (!zedGraphControl1.IsEnableWheelZoom) zedGraphControl1.IsEnableWheelZoom = true;
            if (this.myCurve == null)
            {
                zedGraphControl1.MouseMove += new MouseEventHandler(zgc_MouseMove);
                zedGraphControl1.MouseClick += new MouseEventHandler(zgc_MouseClick);
                zedGraphControl1.MouseDownEvent += new ZedGraphControl.ZedMouseEventHandler(zgc_MouseDownEvent);
                zedGraphControl1.MouseUpEvent += new ZedGraphControl.ZedMouseEventHandler(zgc_MouseUpEvent);
                zedGraphControl1.ZoomEvent += new ZedGraphControl.ZoomEventHandler(zgc_ZoomEvent);
                zedGraphControl1.ScrollEvent += new ScrollEventHandler(zgc_ScrollEvent);
                zedGraphControl1.PointValueEvent += new ZedGraphControl.PointValueHandler(MyPointValueHandler);
                btn2dian.Click += new System.EventHandler(this.btn2dian_Click);
                btn1.Click += new System.EventHandler(this.btn_Click);
                btn2.Click += new System.EventHandler(this.btn_Click);
                btn4dian.Click += new System.EventHandler(this.btn4dian_Click);
                btnY2.Click += new System.EventHandler(this.btn_Click);
                btn3.Click += new System.EventHandler(this.btn_Click);
            }
            else
            {
                myPane.CurveList.Clear();
                myCurve.Clear();
                myCurve_CursorX.Clear();
                myCurve_CursorY.Clear();
                myCurve_SubCursorY.Clear();
                myPane.GraphObjList.Clear();
                if (this.myCurve_Slope1 != null)
                {
                    myCurve_Slope1.Clear();
                }
                if (this.myCurve_Slope2 != null)
                {
                    myCurve_Slope2.Clear();
                }
            }
            // myCurve ends up referring to the second (red) curve.
            myCurve = myPane.AddCurve("", list2[0], Color.Blue, SymbolType.None);
            myCurve = myPane.AddCurve("", list2[1], Color.Red, SymbolType.None);
            currentIndex = 0;
            Init();
            CalculateMarkInfo();
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
        }

        /// <summary>
        /// 关闭视图
        /// </summary>
        public void CloseGraph()
        {
            // Expects a loaded trace, because myCurve and the cursor curves are used here without
            // null checks.
            myCurve.Clear();
            currentIndex = 0;
            myPane.CurveList.Clear();
            myCurve_CursorX.Clear();
            myCurve_CursorY.Clear();
            myCurve_SubCursorY.Clear();
            myPane.GraphObjList.Clear();
            btnClearTrace.Visible = false;
            btnClearMark.Visible = false;
            btnLNK.Visible = false;
            btnTPA.Visible = false;
            btnSFT.Visible = false;
            // bTPA is cleared while bLSA keeps its value. The next Init sets bTPA again.
            bTPA = false;
            btnStatus = BtnStatus.none;
            btn2dian.Visible = false;
            btn4dian.Visible = false;
            btn2dian.Enabled = false;
            btn4dian.Enabled = false;
            btn1.Visible = false;
            btn1.Enabled = false;
            btn2.Visible = false;
            btn2.Enabled = false;
            btnY2.Visible = false;
            btnY2.Enabled = false;
            btn3.Visible = false;
            btn3.Enabled = false;
            // Empty distance boxes show that no trace is displayed.
            tbSoure.Text = "";
            tbEnd.Text = "";
            //关闭缩放
            zedGraphControl1.IsEnableZoom = false;
            if (zedGraphControl1.IsEnableWheelZoom) zedGraphControl1.IsEnableWheelZoom = false;
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
        }

        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="sorName">数据图名称</param>
        /// <returns>图像</returns>
        public Image ImageRender(string sorName)
        {
            SaveOrPrint prop = new SaveOrPrint();
            prop.FileName = sorName;
            // The wavelength is stored ×10000 and the range ×10.
            prop.WaveLength = (sorStruct.sor.FixedParams.sActualWavelength / 10000.0).ToString("0.00");
            prop.PulseWidth = sorStruct.sor.FixedParams.sPulseWidthsUsed[0].ToString();
            prop.Distance = (sorStruct.sor.FixedParams.iAcqRangeDis / 10).ToString();
            prop.Refractive = (sorStruct.sor.FixedParams.iGroupIndex / 100000.0).ToString("0.000000");
            prop.Attenuation = sorStruct.sor.FixedParams.usPowerOffsetFirstPoint.ToString("0.00");
            prop.CursorDis = sorStruct.markTexts[4].Text;
            prop.BeginDis = tbSoure.Text;
            prop.EndDis = tbEnd.Text;
            prop.SpliceLoss = sSpliceLoss;
            prop.ReturnLoss = sReturnLoss;
            prop.Loss12 = sLoss12;
            prop.Distance12 = sDistance12;
            prop.AttenuationFactor12 = sAttenuationFactor12;
            prop.Loss23 = sLoss23;
            prop.Distance23 = sDistance23;
            prop.AttenuationFactor23 = sAttenuationFactor23;
            Font font = new Font("宋体", 10, System.Drawing.FontStyle.Regular);
            Brush brush = new SolidBrush(Color.Black);
            Pen pen = new Pen(brush);

            // A clone is drawn so resizing for output doesn't change the control on screen.
            GraphPane myPanetmp = myPane.Clone();
            // The pane clone is 540 × 330 inside a 550 × 500 bitmap. The chart is at the top, the
            // distance line at y = 335, and two 270-wide boxes start at y = 355.
            myPanetmp.Rect = new RectangleF(myPanetmp.Rect.Location, new SizeF(540, 330));//注意这里的比例，缩小为可以让显示更加完美

            Bitmap bitmap = new Bitmap(550, 500);
            Graphics g = Graphics.FromImage(bitmap);
            try
            {
                g.DrawString(string.Format("文件名:  {0}", prop.FileName), font, brush, new PointF(5, 0));
                // Moves the clone's origin to the top left of the bitmap, 20 px lower to leave
                // room for the file name line.
                g.TranslateTransform(-myPanetmp.Rect.Left, -myPanetmp.Rect.Top + 20);//注意这里的比例，缩小为可以让显示更加完美
                myPanetmp.Draw(g);
                g.DrawString(string.Format("[{0} km]", prop.BeginDis), font, brush, new PointF(5, 335));
                g.DrawString(string.Format("光标距离:{0} km", prop.CursorDis), font, brush, new PointF(220, 335));
                g.DrawString(string.Format("[{0} km]", prop.EndDis), font, brush, new PointF(470, 335));

                // The left box lists the acquisition settings. The right box shows splice and
                // return loss in its top 40 px, with the two marker pairs in 135-wide columns
                // below.
                g.DrawRectangle(pen, new Rectangle(new Point(5, 355), new Size(270, 120)));
                g.DrawRectangle(pen, new Rectangle(new Point(275, 355), new Size(270, 120)));
                //here a line 
                g.DrawRectangle(pen, new Rectangle(new Point(275, 355), new Size(270, 40)));
                g.DrawRectangle(pen, new Rectangle(new Point(275, 395), new Size(135, 80)));

                g.DrawString(string.Format("波长      :  {0} um", prop.WaveLength), font, brush, new PointF(5, 360));
                g.DrawString(string.Format("距离范围  :  {0} km", prop.Distance), font, brush, new PointF(5, 380));
                g.DrawString(string.Format("脉冲宽度  :  {0} ns", prop.PulseWidth), font, brush, new PointF(5, 400));
                g.DrawString(string.Format("衰减      :  {0} dB", prop.Attenuation), font, brush, new PointF(5, 420));
                g.DrawString(string.Format("平均时间  :  {0}", prop.Average), font, brush, new PointF(5, 440));
                g.DrawString(string.Format("折射率    :  {0}", prop.Refractive), font, brush, new PointF(5, 460));

                g.DrawString(string.Format("熔接损耗      :  {0}", prop.SpliceLoss), font, brush, new PointF(280, 360));
                g.DrawString(string.Format("回波损耗      :  {0}", prop.ReturnLoss), font, brush, new PointF(280, 380));
                g.DrawString(string.Format("标记1-2"), font, brush, new PointF(280, 400));
                g.DrawString(string.Format("{0} dB", prop.Loss12), font, brush, new PointF(280, 420));
                g.DrawString(string.Format("{0} km", prop.Distance12), font, brush, new PointF(280, 440));
                g.DrawString(string.Format("{0} dB/km", prop.AttenuationFactor12), font, brush, new PointF(280, 460));

                g.DrawString(string.Format("标记2-3"), font, brush, new PointF(415, 400));
                g.DrawString(string.Format("{0} dB", prop.Loss23), font, brush, new PointF(415, 420));
                g.DrawString(string.Format("{0} km", prop.Distance23), font, brush, new PointF(415, 440));
                g.DrawString(string.Format("{0} dB/km", prop.AttenuationFactor23), font, brush, new PointF(415, 460));
            }
            finally { if (g != null) g.Dispose(); }
            return bitmap;
        }

        /// <summary>
        /// 单张打印
        /// </summary>
        public Image ImagePrint(Graphics g, float x, float y, int width, int height)
        {
            // Draws a clone of the current view into the caller's Graphics at (x, y), sized width
            // - 10 by height - 10. The transform is moved back afterwards so later drawing on g is
            // unaffected.
            GraphPane myPanetmp = myPane.Clone();
            // In black-and-white print mode, only the clone gets a light gray fill, a black grid,
            // black curves and black text; the chart on screen keeps its colors.
            if (!SetConfig.Instance.PrintConfig.bPrintColor)
            {
                myPanetmp.Chart.Fill.Color = Color.FromArgb(90, Color.Gray);
                myPanetmp.XAxis.MajorGrid.Color = Color.FromArgb(100, Color.Black);
                myPanetmp.YAxis.MajorGrid.Color = Color.FromArgb(100, Color.Black);
                for (int i = 0; i < myPanetmp.CurveList.Count; i++)
                {
                    myPanetmp.CurveList[i].Color = Color.Black;
                }
                // The cast holds for every object here, because all objects this form adds to
                // GraphObjList are TextObj instances.
                for (int i = 0; i < myPanetmp.GraphObjList.Count; i++)
                {
                    (myPanetmp.GraphObjList[i] as TextObj).FontSpec.FontColor = Color.Black;
                }
            }
            myPanetmp.Rect = new RectangleF(myPanetmp.Rect.Location, new SizeF(width - 10, height - 10));//注意这里的比例，缩小为可以让显示更加完美
            Bitmap bitmap = new Bitmap((int)width, (int)height);
            g.TranslateTransform(x, y);
            myPanetmp.Draw(g);
            g.TranslateTransform(-x, -y);
            return bitmap;
        }

        public Image ImagePrint(int width, int height)
        {
            // Same black-and-white handling as above, but the clone renders its own image at width
            // × height.
            GraphPane myPanetmp = myPane.Clone();
            if (!SetConfig.Instance.PrintConfig.bPrintColor)
            {
                myPanetmp.Chart.Fill.Color = Color.FromArgb(90, Color.Gray);
                myPanetmp.XAxis.MajorGrid.Color = Color.FromArgb(100, Color.Black);
                myPanetmp.YAxis.MajorGrid.Color = Color.FromArgb(100, Color.Black);
                for (int i = 0; i < myPanetmp.CurveList.Count; i++)
                {
                    myPanetmp.CurveList[i].Color = Color.Black;
                }
                for (int i = 0; i < myPanetmp.GraphObjList.Count; i++)
                {
                    (myPanetmp.GraphObjList[i] as TextObj).FontSpec.FontColor = Color.Black;
                }
            }
            myPanetmp.Rect = new RectangleF(myPanetmp.Rect.Location, new SizeF(width, height));//注意这里的比例，缩小为可以让显示更加完美
            Bitmap bitmap = (Bitmap)myPanetmp.GetImage();
            return bitmap;
        }

        /// <summary>
        /// 获取当前波形图像
        /// </summary>
        public Image GetImage()
        {
            // Renders a clone at its on-screen size, with the print color setting applied only to
            // the clone.
            GraphPane myPanetmp = myPane.Clone();
            if (!SetConfig.Instance.PrintConfig.bPrintColor)
            {
                myPanetmp.Chart.Fill.Color = Color.FromArgb(90, Color.Gray);
                myPanetmp.XAxis.MajorGrid.Color = Color.FromArgb(100, Color.Black);
                myPanetmp.YAxis.MajorGrid.Color = Color.FromArgb(100, Color.Black);
                for (int i = 0; i < myPanetmp.CurveList.Count; i++)
                {
                    myPanetmp.CurveList[i].Color = Color.Black;
                }
                for (int i = 0; i < myPanetmp.GraphObjList.Count; i++)
                {
                    (myPanetmp.GraphObjList[i] as TextObj).FontSpec.FontColor = Color.Black;
                }
            }
            Bitmap bitmap = myPanetmp.GetImage();
            return bitmap;
        }

        /// <summary>
        /// 获取当前波形的属性
        /// </summary>
        public SaveOrPrint GetProperties()
        {
            // Same values as ImageRender minus the file name, taken from the last computed strings
            // and the current distance boxes.
            SaveOrPrint prop = new SaveOrPrint();
            prop.WaveLength = (sorStruct.sor.FixedParams.sActualWavelength / 10000.0).ToString("0.00");
            prop.PulseWidth = sorStruct.sor.FixedParams.sPulseWidthsUsed[0].ToString();
            prop.Distance = (sorStruct.sor.FixedParams.iAcqRangeDis / 10).ToString();
            prop.Refractive = (sorStruct.sor.FixedParams.iGroupIndex / 100000.0).ToString("0.000000");
            prop.Attenuation = sorStruct.sor.FixedParams.usPowerOffsetFirstPoint.ToString("0.00");
            prop.CursorDis = sorStruct.markTexts[4].Text;
            prop.BeginDis = tbSoure.Text;
            prop.EndDis = tbEnd.Text;
            prop.SpliceLoss = sSpliceLoss;
            prop.ReturnLoss = sReturnLoss;
            prop.Loss12 = sLoss12;
            prop.Distance12 = sDistance12;
            prop.AttenuationFactor12 = sAttenuationFactor12;
            prop.Loss23 = sLoss23;
            prop.Distance23 = sDistance23;
            prop.AttenuationFactor23 = sAttenuationFactor23;
            return prop;
        }

        /// <summary>
        /// 多行打印
        /// </summary>
        public Image ImagePrintMult(SOR_STRUCT[] sorStuct, Graphics g, float x, float y)
        {
            // Every non-null record's full trace is added to a clone of the current pane, colored
            // by its array index, so the array must have at most four entries.
            GraphPane myPanetmp = myPane.Clone();
            for (int i = 0; i < sorStuct.Length; i++)
            {
                if (sorStuct[i] == null)
                    continue;
                myPanetmp.AddCurve("", sorStuct[i].ptList, colors[i], SymbolType.None);
            }
            if (!SetConfig.Instance.PrintConfig.bPrintColor)
            {
                // In black-and-white mode this version uses a translucent white fill instead of
                // gray.
                myPanetmp.Chart.Fill.Color = Color.FromArgb(90, Color.White);
                myPanetmp.XAxis.MajorGrid.Color = Color.FromArgb(100, Color.Black);
                myPanetmp.YAxis.MajorGrid.Color = Color.FromArgb(100, Color.Black);
                for (int i = 0; i < myPanetmp.CurveList.Count; i++)
                {
                    myPanetmp.CurveList[i].Color = Color.Black;
                }
            }
            myPanetmp.Rect = new RectangleF(myPanetmp.Rect.Location, new SizeF(640, 510));
            Bitmap bitmap = new Bitmap(650, 520);
            g.TranslateTransform(x, y);
            myPanetmp.Draw(g);
            g.TranslateTransform(-x, 0);
            return bitmap;
        }
        public Image ImagePrintMult(SOR_STRUCT sor, int index, Graphics g, float x, float y)
        {
            // Reloads this trace into the form, which resets markers, zoom and cursor;
            // PrintMultComplete reloads afterwards.
            CreateGraph(sor, index);
            GraphPane myPanetmp = myPane.Clone();
            myPanetmp.AddCurve("", sor.ptList, colors[index], SymbolType.None);
            if (!SetConfig.Instance.PrintConfig.bPrintColor)
            {
                myPanetmp.Chart.Fill.Color = Color.FromArgb(90, Color.White);
                myPanetmp.XAxis.MajorGrid.Color = Color.FromArgb(100, Color.Black);
                myPanetmp.YAxis.MajorGrid.Color = Color.FromArgb(100, Color.Black);
                for (int i = 0; i < myPanetmp.CurveList.Count; i++)
                {
                    myPanetmp.CurveList[i].Color = Color.Black;
                }
            }
            myPanetmp.Rect = new RectangleF(myPanetmp.Rect.Location, new SizeF(640, 340));
            Bitmap bitmap = new Bitmap(650, 520);
            g.TranslateTransform(x, y);
            myPanetmp.Draw(g);
            g.TranslateTransform(-x, 0);
            return bitmap;
        }
        public void PrintMultComplete(SOR_STRUCT sor, int index)
        {
            CreateGraph(sor, index);
        }

        /// <summary>
        /// 定位到某个时间点
        /// </summary>
        /// <param name="eventIndex"></param>
        public void EventsRowClick(int eventIndex)
        {
            // Indexes outside pKeyEventInfo are ignored and the cursor stays where it is.
            if (sorStruct.sor.KeyEvents.pKeyEventInfo.Length - 1 < eventIndex || eventIndex < 0) return;

            double timeInterVal = 2 * sorStruct.sor.FixedParams.iDataSpacing[0] / Math.Pow(10, 8);//两点之间的时间间隔，单位为us
            timeInterVal *= Math.Pow(10, 4);//光脉冲持续的时间，即去除脉冲光等待的那部分
            // Example: with timeInterVal 100 and a propagation time of 5000, dotCount = 5000 × 2 /
            // 100 = 100, so the cursor goes to list[99].
            int dotCount = (int)(sorStruct.sor.KeyEvents.pKeyEventInfo[eventIndex].iEventPropagationTime * 2 / timeInterVal);
            // Times before the first sample map to sample 1.
            if (dotCount < 1) dotCount = 1;
            // An event beyond the trace end throws on the list access and is ignored. The cursor
            // and the stored click position then stay unchanged.
            try
            {
                DrawCursorXY(list[dotCount - 1].X, list[dotCount - 1].Y);
                currentXPosition = list[dotCount - 1].X;
                currentYPosition = list[dotCount - 1].Y;
            }
            catch { }
        }
        /// <summary>
        /// 自动寻找
        /// </summary>
        /// <param name="eventIndex"></param>
        /// <param name="pos"></param>
        public void AutoSeacheEvents(int eventIndex, int pos)
        {
            // Inserts a numbered label at the event's sample. Inserting at pos + 5 keeps slots 0-4
            // (markers and cursor text) where other code expects them.
            if (eventIndex < 1) eventIndex = 1;
            // eventIndex is a 1-based sample number and pos a 0-based event number shown as pos +
            // 1. eventIndex values below 1 are raised to 1.
            TextObj to = new TextObj(((pos + 1).ToString()), list[eventIndex - 1].X, list[eventIndex-1].Y,
            CoordType.AxisXYScale, AlignH.Center, AlignV.Top, SetConfig.Instance.ColorConfig.EventMark);
            // List.Insert throws when pos + 5 exceeds the current count, so labels have to be
            // added in order of pos.
            myPane.GraphObjList.Insert(pos + 5, to);
        }
        /// <summary>
        /// Appends child controls depth first, each after its own children, to the given queue and
        /// returns that same queue.
        /// </summary>
        public Queue<Control> GetAllControls(Control control, Queue<Control> query)//递归
        {
            foreach (Control cc in control.Controls)
            {
                if (cc.Controls.Count > 0)
                {
                    GetAllControls(cc, query);
                }
                query.Enqueue(cc);
            }
            return query;
        }

        private void FormWave_Load(object sender, EventArgs e)
        {
            // The static event keeps a reference to this form until it is unsubscribed.
            FormMain.SendLanguage += new SendLanguageHandler(FormMain_SendLanguage);
        }
        /// <summary>
        /// 切换语言
        /// </summary>
        private void FormMain_SendLanguage(string language, DataTable dt)
        {
            // Only the tooltips are refreshed; language and dt are not read.
            InitializationLanguage();
        }
        /// <summary>
        /// 定义右击样式
        /// </summary>
        private void zedGraphControl1_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            // Renames ZedGraph's built-in context menu items by their Name. Any item not listed
            // keeps its default text.
            foreach (ToolStripMenuItem tsmi in menuStrip.Items)
            {
                switch (tsmi.Name)
                {
                    case "copied_to_clip":
                        tsmi.Text = "复制到剪贴板";
                        break;
                    case "copy":
                        tsmi.Text = "复制";
                        break;
                    case "page_setup":
                        tsmi.Text = "页面设置...";
                        break;
                    case "print":
                        tsmi.Text = "打印...";
                        break;
                    case "save_as":
                        tsmi.Text = "另存图表...";
                        break;
                    case "set_default":
                        tsmi.Text = FormMain.entries[216];
                        tsmi.Visible = false;
                        break;
                    case "show_val":
                        tsmi.Text = FormMain.entries[217];
                        break;
                    case "title_def":
                        tsmi.Text = "标题";
                        break;
                    case "undo_all":
                        tsmi.Text = "还原缩放/移动";
                        break;
                    case "unpan":
                        tsmi.Text = "还原移动";
                        break;
                    case "unzoom":
                        tsmi.Text = "还原缩放";
                        break;
                    case "x_title_def":
                        tsmi.Text = "X 轴";
                        break;
                    case "y_title_def":
                        tsmi.Text = "Y 轴";
                        break;
                }
            }
        }
        private void getMaxLength()
        {
            maxLength = list.Count;
        }
        // 设置X轴显示范围的宽度、按比例
        public bool setWidthZoomIn()
        {
            // Halves the visible width around the last clicked sample. Example: view 0-1000 with
            // the cursor at 300 gives width 500 and the window 50..550.
            double difference = (myPane.XAxis.Scale.Max - myPane.XAxis.Scale.Min) / 2;//点与点之间的差值/2
            double minValue = currentXPosition - difference / 2;
            double maxValue = currentXPosition + difference / 2;
            // A width below 20 samples is refused, the same floor zgc_ZoomEvent applies.
            if (maxValue - minValue < 20)
            {
                return false;
            }
            else
            {
                //判断是否超过边界，如果超过，则以边界为基准
                if (minValue < 0 || maxValue > list.Count)
                {
                    if (minValue < 0)
                    {
                        // At the left edge the window is moved to start at 0 with the same width.
                        // Example: cursor at 100 and width 500 give -150..350, which becomes
                        // 0..500.
                        moveXMaxValue[0] = maxValue - minValue;
                        moveXMinValue[0] = 0;
                    }
                    // At the right edge the window is shifted left so it ends at list.Count.
                    if (maxValue > list.Count)
                    {
                        moveXMinValue[0] = minValue - (maxValue - list.Count);
                        moveXMaxValue[0] = list.Count;
                    }
                }
                else
                {
                    moveXMaxValue[0] = maxValue;
                    moveXMinValue[0] = minValue;
                }
                return true;
            }
        }
        /// <summary>
        /// 显示减小
        /// </summary>
        /// <returns></returns>
        public bool setWidthZoomOut()
        {

            // Doubles the visible width around the last clicked sample. Example: view 200-400 with
            // the cursor at 300 gives 100..500.
            double difference = (myPane.XAxis.Scale.Max - myPane.XAxis.Scale.Min) * 2;//点与点之间的差值*2
            double minValue = currentXPosition - difference / 2;
            double maxValue = currentXPosition + difference / 2;
            //如果增加额量小于总量，则返回
            if (maxValue - minValue > list.Count)
            {
                // A window wider than the whole trace is refused, and the view stays unchanged.
                return false;
            }
            else
            {
                //判断是否超过边界，如果超过，则以边界为基准
                if (minValue < 0 || maxValue > list.Count)
                {
                    // Past the left edge only, the window starts at 0 with the new width.
                    // Otherwise it becomes the whole trace, 0..list.Count.
                    if (minValue < 0 && maxValue < list.Count)
                    {
                        moveXMinValue[0] = 0;
                        moveXMaxValue[0] = maxValue - minValue;
                    }
                    else
                    {
                        moveXMaxValue[0] = list.Count;
                        moveXMinValue[0] = 0;
                    }
                }
                else
                {
                    moveXMaxValue[0] = maxValue;
                    moveXMinValue[0] = minValue;
                }
                return true;
            }
        }
        /// <summary>
        /// 放大按钮点击事件
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Horizontal zoom in: applies the range from setWidthZoomIn to X, redraws the cursor
            // at the clicked point and updates the distance boxes.
            if (list != null)
            {
                // These flags limit ZedGraph's own zooming to the horizontal axis until another
                // zoom button changes them.
                zedGraphControl1.IsEnableVZoom = false;
                zedGraphControl1.IsEnableHZoom = true;
                if (setWidthZoomIn())//边界
                {
                    myPane.XAxis.Scale.Min = moveXMinValue[0];
                    myPane.XAxis.Scale.Max = moveXMaxValue[0];
                    DrawCursorXY(currentXPosition, currentYPosition);
                    SetLabelValue();
                }
                else { return; }
            }
        }
        /// <summary>
        /// 缩小按钮点击事件
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Horizontal zoom out through setWidthZoomOut, with the same cursor and label updates
            // as zoom in.
            if (list != null)
            {
                zedGraphControl1.IsEnableVZoom = false;
                zedGraphControl1.IsEnableHZoom = true;
                if (setWidthZoomOut())
                {
                    myPane.XAxis.Scale.Min = moveXMinValue[0];
                    myPane.XAxis.Scale.Max = moveXMaxValue[0];
                    DrawCursorXY(currentXPosition, currentYPosition);
                    SetLabelValue();
                }
                else { return; }
            }
        }
        /// <summary>
        /// 还原按钮点击事件
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // Restores the full X range and 0..yListMax on Y and lets ZedGraph zoom both axes
            // again. The cursor is redrawn so its lines span the full view.
            if (list != null)
            {
                currentIndex = 0;
                zedGraphControl1.IsEnableVZoom = true;
                zedGraphControl1.IsEnableHZoom = true;
                myPane.XAxis.Scale.Min = 0;
                myPane.XAxis.Scale.Max = list.Count;
                myPane.YAxis.Scale.Min = 0;
                myPane.YAxis.Scale.Max = yListMax;
                DrawCursorXY(currentXPosition, currentYPosition);
            }
        }
        public event Action<double, double, int, double> SetStart;
        /// <summary>
        /// Reports the clicked sample, the trace length in km, the sample count and the level to
        /// SetStart listeners. The button starts disabled.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (list != null)
            {
                if (SetStart != null)
                {
                    SetStart(currentXPosition, (double)fWaveLength, list.Count, currentYPosition);
                }
            }
        }
        /// <summary>
        /// 设置Y轴显示范围的宽度、按比例
        /// </summary>
        public bool setHeightZoomIn()
        {
            // Halves the visible height around the last clicked level. Example: 0-40 dB with the
            // cursor at 30 gives 20..40.
            double difference = (myPane.YAxis.Scale.Max - myPane.YAxis.Scale.Min) / 2;//点与点之间的差值/2
            double minValue = currentYPosition - difference / 2;
            double maxValue = currentYPosition + difference / 2;

            // A height under 1 dB is refused, matching the floor in zgc_ZoomEvent.
            if (maxValue - minValue < (1))
            {
                return false;
            }
            else
            {
                //判断是否超过边界，如果超过，则以边界为基准
                if (maxValue > yListMax || minValue < 0)
                {
                    // Past the top, the window shifts down to end at yListMax. Past 0, it shifts
                    // up to start at 0, and that check runs last.
                    if (maxValue > yListMax)
                    {
                        moveYMaxValue[0] = yListMax;
                        moveYMinValue[0] = yListMax - (maxValue - minValue);
                    }
                    if (minValue < 0)
                    {
                        moveYMinValue[0] = 0;
                        moveYMaxValue[0] = maxValue - minValue;
                    }
                }
                else
                {
                    moveYMaxValue[0] = maxValue;
                    moveYMinValue[0] = minValue;
                }
                return true;
            }
        }
        /// <summary>
        /// Y轴显示减小
        /// </summary>
        /// <returns></returns>
        public bool setHeightZoomOut()
        {

            // Doubles the height around the cursor and never refuses, falling back to 0..yListMax.
            // Example: view 20-30 with the cursor at 25 gives 15..35.
            double difference = (myPane.YAxis.Scale.Max - myPane.YAxis.Scale.Min) * 2;//点与点之间的差值*2
            double minValue = currentYPosition - difference / 2;
            double maxValue = currentYPosition + difference / 2;
            if (minValue < 0 || maxValue > yListMax)
            {
                if (minValue < 0 && maxValue < yListMax)
                {
                    moveYMaxValue[0] = maxValue - minValue;
                    moveYMinValue[0] = 0;
                }
                else
                {
                    moveYMaxValue[0] = yListMax;
                    moveYMinValue[0] = 0;
                }
            }
            else
            {
                moveYMaxValue[0] = maxValue;
                moveYMinValue[0] = minValue;
            }
            return true;
        }
        private void button5_Click(object sender, EventArgs e)
        {
            if (list != null)
            {
                // Limits ZedGraph's own zooming to the vertical axis, then applies setHeightZoomIn
                // and redraws the cursor.
                zedGraphControl1.IsEnableVZoom = true;
                zedGraphControl1.IsEnableHZoom = false;
                if (setHeightZoomIn())
                {
                    myPane.YAxis.Scale.Min = moveYMinValue[0];
                    myPane.YAxis.Scale.Max = moveYMaxValue[0];
                    DrawCursorXY(currentXPosition, currentYPosition);
                    SetLabelValue();
                }
                else { return; }
            }
        }
        private void button6_Click(object sender, EventArgs e)
        {
            if (list != null)
            {
                zedGraphControl1.IsEnableVZoom = true;
                zedGraphControl1.IsEnableHZoom = false;
                // Vertical zoom out through setHeightZoomOut, which always returns true.
                if (setHeightZoomOut())
                {
                    myPane.YAxis.Scale.Min = moveYMinValue[0];
                    myPane.YAxis.Scale.Max = moveYMaxValue[0];
                    DrawCursorXY(currentXPosition, currentYPosition);
                    SetLabelValue();
                }
                else { return; }
            }

        }

        private void btnRestore_MouseEnter(object sender, EventArgs e)
        {
            // Shared by the six side buttons; sender must be a Button, whose Name picks the icon
            // file under strPath.
            Button btn = sender as Button;
            // Swaps to the "On" icon on hover. The file name comes from the button name, so a
            // renamed button keeps its image.
            switch (btn.Name)
            {
                case "btnRestore":
                    btn.Image = Image.FromFile(strPath + "RestoreOn.png");
                    break;
                case "btnHZoomIn":
                    btn.Image = Image.FromFile(strPath + "HorizontalPlusOn.png");
                    break;
                case "btnHZoomOut":
                    btn.Image = Image.FromFile(strPath + "HorizontalMinusOn.png");
                    break;
                case "btnVZoomIn":
                    btn.Image = Image.FromFile(strPath + "VerticalPlusOn.png");
                    break;
                case "btnVZoomOut":
                    btn.Image = Image.FromFile(strPath + "VerticalMinusOn.png");
                    break;
                case "btnAddEvent":
                    btn.Image = Image.FromFile(strPath + "AddEventOn.png");
                    break;
            }
        }

        private void btnRestore_MouseLeave(object sender, EventArgs e)
        {
            // Puts back the plain icon that the constructor loaded for the same button name.
            Button btn = sender as Button;
            switch (btn.Name)
            {
                case "btnRestore":
                    btn.Image = Image.FromFile(strPath + "Restore.png");
                    break;
                case "btnHZoomIn":
                    btn.Image = Image.FromFile(strPath + "HorizontalPlus.png");
                    break;
                case "btnHZoomOut":
                    btn.Image = Image.FromFile(strPath + "HorizontalMinus.png");
                    break;
                case "btnVZoomIn":
                    btn.Image = Image.FromFile(strPath + "VerticalPlus.png");
                    break;
                case "btnVZoomOut":
                    btn.Image = Image.FromFile(strPath + "VerticalMinus.png");
                    break;
                case "btnAddEvent":
                    btn.Image = Image.FromFile(strPath + "AddEvent.png");
                    break;
            }
        }
        #region 组件设计器生成的代码

        /// <summary>
        /// Declares the user32 SetCursorPos function, which moves the mouse pointer to the given
        /// screen coordinates.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetCursorPos")]
        public static extern void SetCursorPos(int x, int y);

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the component container also disposes the six tooltips created with it.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the chart fills the middle and is anchored on all sides, the mode and
        /// marker buttons form a row above it, the zoom buttons a column on its right, and the
        /// distance boxes sit below it. Marker and mode buttons get their click handlers in
        /// CreateGraph, not here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWave));
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.txtUnitBegin = new System.Windows.Forms.TextBox();
            this.tbSoure = new System.Windows.Forms.TextBox();
            this.tbEnd = new System.Windows.Forms.TextBox();
            this.txtUnitEnd = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip4 = new System.Windows.Forms.ToolTip(this.components);
            this.btnREF = new System.Windows.Forms.Button();
            this.btnClearMark = new System.Windows.Forms.Button();
            this.btnClearTrace = new System.Windows.Forms.Button();
            this.btnSFT = new System.Windows.Forms.Button();
            this.btnLNK = new System.Windows.Forms.Button();
            this.btn4dian = new System.Windows.Forms.Button();
            this.btn3 = new System.Windows.Forms.Button();
            this.btn2 = new System.Windows.Forms.Button();
            this.btnY2 = new System.Windows.Forms.Button();
            this.btn1 = new System.Windows.Forms.Button();
            this.btn2dian = new System.Windows.Forms.Button();
            this.btnTPA = new System.Windows.Forms.Button();
            this.toolTip5 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip6 = new System.Windows.Forms.ToolTip(this.components);
            this.btnHZoomIn = new System.Windows.Forms.Button();
            this.btnHZoomOut = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            this.btnAddEvent = new System.Windows.Forms.Button();
            this.btnVZoomIn = new System.Windows.Forms.Button();
            this.btnVZoomOut = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zedGraphControl1.BackColor = System.Drawing.Color.Transparent;
            this.zedGraphControl1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.zedGraphControl1.IsSelZoom = true;
            this.zedGraphControl1.Location = new System.Drawing.Point(74, 68);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.Size = new System.Drawing.Size(711, 329);
            this.zedGraphControl1.TabIndex = 0;
            this.zedGraphControl1.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.zedGraphControl1_ContextMenuBuilder);
            // 
            // txtUnitBegin
            // 
            this.txtUnitBegin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtUnitBegin.Enabled = false;
            this.txtUnitBegin.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtUnitBegin.Location = new System.Drawing.Point(130, 403);
            this.txtUnitBegin.Name = "txtUnitBegin";
            this.txtUnitBegin.Size = new System.Drawing.Size(22, 21);
            this.txtUnitBegin.TabIndex = 10;
            this.txtUnitBegin.Text = "km";
            // 
            // tbSoure
            // 
            this.tbSoure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbSoure.Enabled = false;
            this.tbSoure.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSoure.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.tbSoure.Location = new System.Drawing.Point(74, 403);
            this.tbSoure.Name = "tbSoure";
            this.tbSoure.Size = new System.Drawing.Size(57, 21);
            this.tbSoure.TabIndex = 9;
            this.tbSoure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbEnd
            // 
            this.tbEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEnd.Enabled = false;
            this.tbEnd.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbEnd.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.tbEnd.Location = new System.Drawing.Point(684, 403);
            this.tbEnd.Name = "tbEnd";
            this.tbEnd.Size = new System.Drawing.Size(77, 21);
            this.tbEnd.TabIndex = 14;
            this.tbEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtUnitEnd
            // 
            this.txtUnitEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUnitEnd.Enabled = false;
            this.txtUnitEnd.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtUnitEnd.Location = new System.Drawing.Point(763, 403);
            this.txtUnitEnd.Name = "txtUnitEnd";
            this.txtUnitEnd.Size = new System.Drawing.Size(22, 21);
            this.txtUnitEnd.TabIndex = 13;
            this.txtUnitEnd.Text = "km";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new System.Drawing.Point(71, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 17);
            this.label1.TabIndex = 42;
            this.label1.Text = "dB";
            // 
            // btnREF
            // 
            this.btnREF.Image = ((System.Drawing.Image)(resources.GetObject("btnREF.Image")));
            this.btnREF.Location = new System.Drawing.Point(807, 369);
            this.btnREF.Name = "btnREF";
            this.btnREF.Size = new System.Drawing.Size(26, 26);
            this.btnREF.TabIndex = 41;
            this.btnREF.UseVisualStyleBackColor = true;
            this.btnREF.Visible = false;
            // 
            // btnClearMark
            // 
            this.btnClearMark.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnClearMark.Image = global::F210_.Properties.Resources.ClearMark2;
            this.btnClearMark.Location = new System.Drawing.Point(142, 13);
            this.btnClearMark.Name = "btnClearMark";
            this.btnClearMark.Size = new System.Drawing.Size(32, 32);
            this.btnClearMark.TabIndex = 39;
            this.btnClearMark.UseVisualStyleBackColor = true;
            this.btnClearMark.Visible = false;
            this.btnClearMark.Click += new System.EventHandler(this.btnClearMark_Click);
            // 
            // btnClearTrace
            // 
            this.btnClearTrace.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnClearTrace.ForeColor = System.Drawing.Color.Transparent;
            this.btnClearTrace.Image = global::F210_.Properties.Resources.ClearTrace2;
            this.btnClearTrace.Location = new System.Drawing.Point(110, 13);
            this.btnClearTrace.Name = "btnClearTrace";
            this.btnClearTrace.Size = new System.Drawing.Size(32, 32);
            this.btnClearTrace.TabIndex = 40;
            this.btnClearTrace.Tag = "";
            this.btnClearTrace.UseVisualStyleBackColor = true;
            this.btnClearTrace.Visible = false;
            this.btnClearTrace.Click += new System.EventHandler(this.btnClearTrace_Click);
            // 
            // btnSFT
            // 
            this.btnSFT.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSFT.Image = global::F210_.Properties.Resources.SFT2;
            this.btnSFT.Location = new System.Drawing.Point(206, 13);
            this.btnSFT.Name = "btnSFT";
            this.btnSFT.Size = new System.Drawing.Size(32, 32);
            this.btnSFT.TabIndex = 37;
            this.btnSFT.UseVisualStyleBackColor = true;
            this.btnSFT.Visible = false;
            this.btnSFT.Click += new System.EventHandler(this.btnSFT_Click);
            // 
            // btnLNK
            // 
            this.btnLNK.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnLNK.Image = global::F210_.Properties.Resources.LNK2;
            this.btnLNK.Location = new System.Drawing.Point(174, 13);
            this.btnLNK.Name = "btnLNK";
            this.btnLNK.Size = new System.Drawing.Size(32, 32);
            this.btnLNK.TabIndex = 38;
            this.btnLNK.UseVisualStyleBackColor = true;
            this.btnLNK.Visible = false;
            this.btnLNK.Click += new System.EventHandler(this.btnLNK_Click);
            // 
            // btn4dian
            // 
            this.btn4dian.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn4dian.Image = global::F210_.Properties.Resources.Four2;
            this.btn4dian.Location = new System.Drawing.Point(408, 13);
            this.btn4dian.Name = "btn4dian";
            this.btn4dian.Size = new System.Drawing.Size(32, 32);
            this.btn4dian.TabIndex = 31;
            this.btn4dian.UseVisualStyleBackColor = true;
            this.btn4dian.Visible = false;
            // 
            // btn3
            // 
            this.btn3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn3.Image = global::F210_.Properties.Resources.Mark42;
            this.btn3.Location = new System.Drawing.Point(536, 13);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(32, 32);
            this.btn3.TabIndex = 32;
            this.btn3.UseVisualStyleBackColor = true;
            this.btn3.Visible = false;
            // 
            // btn2
            // 
            this.btn2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn2.Image = global::F210_.Properties.Resources.Mark22;
            this.btn2.Location = new System.Drawing.Point(472, 13);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(32, 32);
            this.btn2.TabIndex = 33;
            this.btn2.UseVisualStyleBackColor = true;
            this.btn2.Visible = false;
            // 
            // btnY2
            // 
            this.btnY2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnY2.Image = global::F210_.Properties.Resources.Mark32;
            this.btnY2.Location = new System.Drawing.Point(504, 13);
            this.btnY2.Name = "btnY2";
            this.btnY2.Size = new System.Drawing.Size(32, 32);
            this.btnY2.TabIndex = 34;
            this.btnY2.UseVisualStyleBackColor = true;
            this.btnY2.Visible = false;
            // 
            // btn1
            // 
            this.btn1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn1.Image = global::F210_.Properties.Resources.Mark12;
            this.btn1.Location = new System.Drawing.Point(440, 13);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(32, 32);
            this.btn1.TabIndex = 35;
            this.btn1.UseVisualStyleBackColor = true;
            this.btn1.Visible = false;
            // 
            // btn2dian
            // 
            this.btn2dian.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn2dian.Image = global::F210_.Properties.Resources.Two2;
            this.btn2dian.Location = new System.Drawing.Point(376, 13);
            this.btn2dian.Name = "btn2dian";
            this.btn2dian.Size = new System.Drawing.Size(32, 32);
            this.btn2dian.TabIndex = 36;
            this.btn2dian.UseVisualStyleBackColor = true;
            this.btn2dian.Visible = false;
            // 
            // btnTPA
            // 
            this.btnTPA.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnTPA.Image = global::F210_.Properties.Resources.TPA2;
            this.btnTPA.Location = new System.Drawing.Point(237, 13);
            this.btnTPA.Name = "btnTPA";
            this.btnTPA.Size = new System.Drawing.Size(32, 32);
            this.btnTPA.TabIndex = 30;
            this.btnTPA.UseVisualStyleBackColor = true;
            this.btnTPA.Visible = false;
            this.btnTPA.Click += new System.EventHandler(this.btnTPA_Click);
            // 
            // btnHZoomIn
            // 
            this.btnHZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHZoomIn.Location = new System.Drawing.Point(810, 99);
            this.btnHZoomIn.Name = "btnHZoomIn";
            this.btnHZoomIn.Size = new System.Drawing.Size(32, 32);
            this.btnHZoomIn.TabIndex = 43;
            this.btnHZoomIn.UseVisualStyleBackColor = true;
            this.btnHZoomIn.Click += new System.EventHandler(this.button1_Click);
            this.btnHZoomIn.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnHZoomIn.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // btnHZoomOut
            // 
            this.btnHZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHZoomOut.Location = new System.Drawing.Point(810, 131);
            this.btnHZoomOut.Name = "btnHZoomOut";
            this.btnHZoomOut.Size = new System.Drawing.Size(32, 32);
            this.btnHZoomOut.TabIndex = 44;
            this.btnHZoomOut.UseVisualStyleBackColor = true;
            this.btnHZoomOut.Click += new System.EventHandler(this.button2_Click);
            this.btnHZoomOut.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnHZoomOut.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // btnRestore
            // 
            this.btnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestore.Location = new System.Drawing.Point(810, 67);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(32, 32);
            this.btnRestore.TabIndex = 45;
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.button3_Click);
            this.btnRestore.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnRestore.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // btnAddEvent
            // 
            this.btnAddEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddEvent.Location = new System.Drawing.Point(810, 228);
            this.btnAddEvent.Name = "btnAddEvent";
            this.btnAddEvent.Size = new System.Drawing.Size(32, 32);
            this.btnAddEvent.TabIndex = 46;
            this.btnAddEvent.UseVisualStyleBackColor = true;
            this.btnAddEvent.Click += new System.EventHandler(this.button4_Click);
            this.btnAddEvent.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnAddEvent.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // btnVZoomIn
            // 
            this.btnVZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVZoomIn.Location = new System.Drawing.Point(810, 163);
            this.btnVZoomIn.Name = "btnVZoomIn";
            this.btnVZoomIn.Size = new System.Drawing.Size(32, 32);
            this.btnVZoomIn.TabIndex = 47;
            this.btnVZoomIn.UseVisualStyleBackColor = true;
            this.btnVZoomIn.Click += new System.EventHandler(this.button5_Click);
            this.btnVZoomIn.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnVZoomIn.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // btnVZoomOut
            // 
            this.btnVZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVZoomOut.Location = new System.Drawing.Point(810, 195);
            this.btnVZoomOut.Name = "btnVZoomOut";
            this.btnVZoomOut.Size = new System.Drawing.Size(32, 32);
            this.btnVZoomOut.TabIndex = 48;
            this.btnVZoomOut.UseVisualStyleBackColor = true;
            this.btnVZoomOut.Click += new System.EventHandler(this.button6_Click);
            this.btnVZoomOut.MouseEnter += new System.EventHandler(this.btnRestore_MouseEnter);
            this.btnVZoomOut.MouseLeave += new System.EventHandler(this.btnRestore_MouseLeave);
            // 
            // FormWave
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(862, 445);
            this.Controls.Add(this.btnVZoomOut);
            this.Controls.Add(this.btnVZoomIn);
            this.Controls.Add(this.btnAddEvent);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnHZoomOut);
            this.Controls.Add(this.btnHZoomIn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnREF);
            this.Controls.Add(this.btnClearMark);
            this.Controls.Add(this.btnClearTrace);
            this.Controls.Add(this.btnSFT);
            this.Controls.Add(this.btnLNK);
            this.Controls.Add(this.btn4dian);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btnY2);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.btn2dian);
            this.Controls.Add(this.btnTPA);
            this.Controls.Add(this.tbEnd);
            this.Controls.Add(this.txtUnitEnd);
            this.Controls.Add(this.txtUnitBegin);
            this.Controls.Add(this.tbSoure);
            this.Controls.Add(this.zedGraphControl1);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "FormWave";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormWave";
            this.Load += new System.EventHandler(this.FormWave_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// IsSelZoom starts true, so left drags draw zoom boxes until the marker or link code turns
        /// it off.
        /// </summary>
        private ZedGraph.ZedGraphControl zedGraphControl1;
        private System.Windows.Forms.TextBox txtUnitBegin;
        /// <summary>
        /// The start and end distance boxes are disabled so the user cannot type in them; the code
        /// writes them on load, zoom and scroll.
        /// </summary>
        private System.Windows.Forms.TextBox tbSoure;
        private System.Windows.Forms.TextBox tbEnd;
        private System.Windows.Forms.TextBox txtUnitEnd;
        private System.Windows.Forms.Button btnTPA;
        private System.Windows.Forms.Button btn4dian;
        private System.Windows.Forms.Button btn3;
        private System.Windows.Forms.Button btn2;
        private System.Windows.Forms.Button btnY2;
        private System.Windows.Forms.Button btn1;
        private System.Windows.Forms.Button btn2dian;
        private System.Windows.Forms.Button btnSFT;
        private System.Windows.Forms.Button btnLNK;
        private System.Windows.Forms.Button btnClearMark;
        private System.Windows.Forms.Button btnClearTrace;
        private System.Windows.Forms.Button btnREF;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.ToolTip toolTip3;
        private System.Windows.Forms.ToolTip toolTip4;
        private System.Windows.Forms.ToolTip toolTip5;
        private System.Windows.Forms.ToolTip toolTip6;
        private System.Windows.Forms.Button btnHZoomIn;
        private System.Windows.Forms.Button btnHZoomOut;
        private System.Windows.Forms.Button btnRestore;
        private System.Windows.Forms.Button btnVZoomIn;
        private System.Windows.Forms.Button btnVZoomOut;
        /// <summary>
        /// Public, unlike the other controls. Its click raises SetStart with the clicked sample,
        /// the trace length, the sample count and the level.
        /// </summary>
        public System.Windows.Forms.Button btnAddEvent;
        #endregion
    }

}
