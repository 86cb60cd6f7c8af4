using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Linq;
using System.Data;
using System.Drawing.Drawing2D;
using System.Threading;
using ZedGraph;


namespace F210_
{
    public partial class frmWavePaint : DockContent
    {
        private Button[] btns = null;

        public frmWavePaint()
        {
            InitializeComponent();
            // The order of the mark buttons (btn1, btn2, btnY2, btn3) is the order used wherever
            // btns is indexed.
            btns = new Button[] { btn1, btn2, btnY2, btn3 };
            LineInitialize();
            // Mono's DataGridView moves its current cell to the first row when its window is made,
            // so the hidden drop-down's window is made here, before any row is added.
            dgvIp.Handle.ToInt32();
            mouse.OnMouseActivity += new MouseEventHandler(mouse_OnMouseActivity);
            // The trace drop-down follows FormMain's list of opened files.
            FormMain.OnSorListChange += FormMain_OnSorListChange;
            FormMain.OnChangeDgvSelectedIndex += FormMain_OnChangeDgvSelectedIndex;
            FormMain.OnSorListRemove += FormMain_OnSorListRemove;
            FormMain.SendUnit += FormMain_SendUnit;
        }

        #region 全局变量
        private SOR_STRUCT sorStruct;

        public bool bshow1 = false;
        public bool bshow2 = false;
        public bool bshow3 = false;
        public bool bshow4 = false;

        private PointF pf1 = new PointF();
        private PointF pf2 = new PointF();
        private PointF pf3 = new PointF();
        private PointF pf4 = new PointF();

        public int iMark1 = 0;
        public int iMark2 = 0;
        public int iMark3 = 0;
        public int iMark4 = 0;

        private Btn2or4 btn2or4;

        private Color[] colors = null;

        #region 移动控制变量
        public bool canMove = false;
        private bool moveDrag = false;
        private int moveDragYPos = 0;
        private int moveDragXPos = 0;

        private Color cMarkShowColor1 = Color.FromArgb(255, 0, 0);
        private Color cMarkShowColor2 = Color.FromArgb(255, 0, 0);
        private Color cMarkShowColor3 = Color.FromArgb(255, 0, 0);
        private Color cMarkShowColor4 = Color.FromArgb(255, 0, 0);

        //波长
        private double waveLength = 0;
       

        #endregion

        #region 拖动控制变量
        private bool m_VerDrag = false;//垂直拖动
        private int m_VerDragYPos = 0;//垂直拖动y轴位置
        private bool v_VerDrag = false;//垂直拖动
        private int v_VerDragYPos = 0;//垂直拖动y轴位置

        //标记鼠标是否点击到标记位置
        private bool bMark1Clicked = false;
        private bool bMark2Clicked = false;
        private bool bMark3Clicked = false;
        private bool bMark4Clicked = false;

        //标记是否可移动
        private bool bMoveMark1 = false;
        private bool bMoveMark2 = false;
        private bool bMoveMark3 = false;
        private bool bMoveMark4 = false;

        //鼠标点击下是否为左键
        private bool bMouseLeftClick = false;

        #endregion
        #region 波形操作控制变量


        private bool bLnk = false;
        private bool bSlope = false;
        private bool bTPA = false;
        private bool bLSA = false;

        //混纤取一
        private bool sor_VerDrag = false;//垂直拖动
        private int sor_VerDragYPos = 0;//垂直拖动y轴位置
        #endregion
        private MouseHook mouse = new MouseHook();
        private string strPath = System.IO.Path.Combine(FormMain.proPath, "Image", "zoom") + System.IO.Path.DirectorySeparatorChar;
        
        private string language = string.Empty;
        private DataTable dt = new DataTable();
        public PointPairList myptList = new PointPairList();
        private List<PointF> myRealPoint = new List<PointF>();

        private double xMax = 0;
        private double yMax = 0;       

        //拖动显示信息
        private string pointInfo = string.Empty;
        private Point pointP = new Point();
        private bool pointInfoShow = false;

        //2个点或4个点
        private bool isTwoPoints = true;//用于判断toolstrip是否选中
        
        private string currentWavelength = string.Empty;

        Point M_pot_p = new Point();
        int M_int_mx = 0;
        int M_int_my = 0;

        private string sSpliceLoss = string.Empty;
        private string sReturnLoss = string.Empty;
        private string sLoss12 = string.Empty;
        private string sDistance12 = string.Empty;
        private string sAttenuationFactor12 = string.Empty;
        private string sLoss23 = string.Empty;
        private string sDistance23 = string.Empty;
        private string sAttenuationFactor23 = string.Empty;

        private bool showCurrentLine = true;
        private bool eventIndexShow = false;

        #region 委托事件

        private Action<string[]> setFiberSection = null;
        /// <summary>
        /// 光标移动出发的委托事件
        /// </summary>
        Action<string> cursorMove = null;
        #endregion

        #region 鼠标放大局部视图
        private Action<double, double, int, int> drawAction = null;
        private Action<int> zoomLocation = null;
        #endregion
               
        //混纤变量
        List<PointF> mulitWaveList = new List<PointF>();
        private double mulitYMax = 0;
        private double mulitXMax = 0;

        private int beltarixCureIndex = 0;
        Action<string> llistboxRowIndex = null;

        #endregion 全局变量

        #region 托管方法
        public string sorName = string.Empty;

        List<string> sorNameList = new List<string>();

        int comboRowIndex = 0;

        private Point tempP = new Point();

        /// <summary>
        /// Holds the cursor index and pixel position, along with the full and shown axis spans, the
        /// view origin and the zoom factors.
        /// </summary>
        private struct LINE_INFO
        {
            public int iCoordinateIndex;
            public double XPointTotal;
            public double YPointTotal;
            public double YPointShow;
            public double XPointShow;
            public double XBegin;
            public double YBegin;
            public int XTimes;
            public int YTimes;

            public float CurrentX;
            public float CurrentY;
        }

        private LINE_INFO lineInfo = new LINE_INFO();

        List<PointF> realPoint = new List<PointF>();
        List<PointF> drawPoint = new List<PointF>();
        List<PointF[]> realPointList = new List<PointF[]>();
        List<PointF[]> drawPointList = new List<PointF[]>();
        List<PointF> drawPoint1 = new List<PointF>();
        List<PointF> specialPoint = new List<PointF>();

        #region 光标赋值
        /// <summary>
        /// Resets the cursor and the view: index 0, a full Y span of 60, and zoom factors of 1.
        /// </summary>
        private void LineInitialize()
        {
            lineInfo.iCoordinateIndex = 0;
            lineInfo.XPointTotal = 0;
            lineInfo.YPointTotal = 60;
            lineInfo.YPointShow = 60;
            lineInfo.XPointShow = 0;
            lineInfo.CurrentX = 0;
            lineInfo.CurrentY = 0;
            lineInfo.XBegin = 0;
            lineInfo.YBegin = 0;
            lineInfo.XTimes = 1;
            lineInfo.YTimes = 1;
        }

        /// <summary>
        /// Returns to the unzoomed view, with the shown span equal to the full span and the origin
        /// at zero, while the cursor position is kept.
        /// </summary>
        private void RestoreLineInfo()
        {
            lineInfo.XPointShow = lineInfo.XPointTotal;
            lineInfo.YPointShow = lineInfo.YPointTotal;
            lineInfo.XBegin = 0;
            lineInfo.YBegin = 0;
            lineInfo.XTimes = 1;
            lineInfo.YTimes = 1;
        }
        #endregion
        #endregion

        #region 操作函数
        #region 波形绘制
        /// <summary>
        /// 波形绘制函数
        /// </summary>
        /// <param name="g">图形</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <param name="bPrintColor">背景色</param>
        void DrawWave(Graphics g, int width, int height, bool bPrintColor)
        {
            float largeLen = width / 10f;
            float b = height / 8f;

            // Flip the Y axis so that Y grows upward from the bottom edge; the trace points are
            // plotted in this bottom-up space.
            g.TranslateTransform(0, (float)height - 1.0f);
            g.ScaleTransform(1, -1);

            // 背景
            using (Pen pen = new Pen(Color.FromArgb(255, SetConfig.Instance.ColorConfig.PanelBackGround), 1.0f))
            using (SolidBrush brush = new SolidBrush(Color.White))
            {
                // With the print colour option, the background uses the panel colour; otherwise
                // the background is grey and the grid and traces are drawn in black.
                if (bPrintColor)
                {
                    brush.Color = pen.Color;
                }
                else
                {
                    brush.Color = Color.Gray;
                }
                g.FillRectangle(brush, 0, 0, width, height);

                #region 网格
                //网格线
                if (SetConfig.Instance.WaveConfig.GridVisible)
                {
                    pen.Color = Color.FromArgb(100, SetConfig.Instance.ColorConfig.PanelGridColor);
                    if (!bPrintColor)
                    {
                        pen.Color = Color.Black;
                    }
                    g.SmoothingMode = SmoothingMode.None;
                    pen.DashStyle = DashStyle.Dot;
                    // The loops stop half a cell before the edge, so no grid line is drawn on the
                    // far border. A width of 1000 gives 9 vertical lines at every 100 pixels.
                    for (float smallX = largeLen; smallX < width - largeLen / 2.0f; smallX += largeLen)
                    {
                        g.DrawLine(pen, smallX, 0, smallX, height);
                    }

                    for (float smallY = b; smallY < height - b / 2.0f; smallY += b)
                    {
                        g.DrawLine(pen, 0, smallY, width, smallY);
                    }
                }
                #endregion

                if (changeToDrawPoints(realPoint, width, height))
                {
                    using (Pen pe = new Pen(Color.FromArgb(255, colors[0]), 1.0f))
                    {
                        pe.LineJoin = LineJoin.Bevel;
                        pe.DashStyle = DashStyle.Solid;
                        if (!bPrintColor)
                        {
                            pe.Color = Color.Black;
                        }

                        // The main trace is thinned to the picture width before DrawCurve, which
                        // uses a tension of 0 and so draws straight segments.
                        g.DrawCurve(pe, PublicFunction.GetPointData(drawPoint,picWave.Width).ToArray(), 0);
                    }
                }

                if (changeToDrawPoints1(myRealPoint, width, height))
                {
                    using (Pen pe = new Pen(Color.FromArgb(255, colors[1]), 1.0f))
                    {
                        pe.LineJoin = LineJoin.Bevel;
                        pe.DashStyle = DashStyle.Solid;
                        g.DrawCurve(pe, PublicFunction.GetPointData(drawPoint1, picWave.Width).ToArray(), 0);
                    }
                }

                // The extra traces of a multi-trace file are drawn only when more than one trace
                // is loaded, and the trace at beltarixCureIndex is skipped because it is already
                // drawn as the main trace.
                if (sorStruct != null && sorStruct.isBeltarixFile && realPointList.Count > 1)
                {
                    if (!SetConfig.Instance.MultWaveConfig.bShowCureWave)
                    {
                        if (changeToDrawPoints(realPointList, width, height))
                        {
                            for (int k = 0; k < drawPointList.Count; k++)
                            {
                                if (k == beltarixCureIndex)
                                {
                                    continue;
                                }
                                using (Pen pe = new Pen(Color.FromArgb(255, colors[0]), 1.0f))
                                {
                                    pe.Color = colors[0];
                                    pe.LineJoin = LineJoin.Bevel;
                                    pe.DashStyle = DashStyle.Solid;
                                    List<PointF> ls = new List<PointF>();
                                    ls.AddRange(drawPointList[k]);
                                    g.DrawCurve(pe, PublicFunction.GetPointData(ls, picWave.Width).ToArray(), 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        //只要打开混纤文件绘制
                        if (FormMain.bBeltarixPrintMultWave)
                        {
                            if (changeToDrawPoints(realPointList, width, height))
                            {
                                for (int k = 0; k < drawPointList.Count; k++)
                                {
                                    if (k == beltarixCureIndex)
                                    {
                                        continue;
                                    }
                                    using (Pen pe = new Pen(Color.FromArgb(255, colors[0]), 1.0f))
                                    {
                                        pe.Color = colors[0];
                                        pe.LineJoin = LineJoin.Bevel;
                                        pe.DashStyle = DashStyle.Solid;
                                        List<PointF> ls = new List<PointF>();
                                        ls.AddRange(drawPointList[k]);
                                        g.DrawCurve(pe, PublicFunction.GetPointData(ls, picWave.Width).ToArray(), 0);
                                    }
                                }
                            }
                        }
                    }
                }
                #region 光标十字线     
                if (drawPoint.Count > 0) //如果存在绘图坐标
                {
                    #region 是否需要垂直线
                    //是否需要垂直线
                    if (showCurrentLine)
                    {
                        if (SetConfig.Instance.WaveConfig.CursorCross)
                        {
                            using (Pen pen2 = new Pen(Color.FromArgb(180, SetConfig.Instance.ColorConfig.CursorXY), 0.5f))
                            {
                                g.DrawLine(pen2, lineInfo.CurrentX, 0, lineInfo.CurrentX, height);
                                g.DrawLine(pen2, 0, lineInfo.CurrentY, width, lineInfo.CurrentY);
                                //是否显示双光标线
                                if (SetConfig.Instance.WaveConfig.DoubleCursor)
                                {
                                    pen2.DashStyle = DashStyle.Dot;
                                    // The second cursor is placed at twice the X of the main
                                    // cursor.
                                    g.DrawLine(pen2, lineInfo.CurrentX * 2, 0, lineInfo.CurrentX * 2, height);
                                }
                            }
                        }
                        else//只绘制垂直线
                        {
                            using (Pen pen2 = new Pen(Color.FromArgb(180, SetConfig.Instance.ColorConfig.CursorXY), 0.5f))
                            {
                                g.DrawLine(pen2, lineInfo.CurrentX, 0, lineInfo.CurrentX, height);
                                //是否显示双光标线
                                if (SetConfig.Instance.WaveConfig.DoubleCursor)
                                {
                                    pen2.DashStyle = DashStyle.Dot;
                                    g.DrawLine(pen2, lineInfo.CurrentX * 2, 0, lineInfo.CurrentX * 2, height);
                                }
                            }
                        }
                    }
                    #endregion

                    // Apply the same flip a second time, which inverts the Y scale back to
                    // top-down for the text below, so labels are placed at height minus the
                    // point's Y.
                    g.TranslateTransform(0, (float)height - 1.0f);
                    g.ScaleTransform(1, -1);

                    #region 光标文本提示信息
                    if (showCurrentLine)
                    {
                        using (StringFormat sf = new StringFormat())
                        using (Font font = new Font("Arial", 16, GraphicsUnit.Pixel))
                        using (Pen pen2 = new Pen(Color.FromArgb(255, cMarkShowColor1), 1.0f))
                        using (SolidBrush brush2 = new SolidBrush(SetConfig.Instance.ColorConfig.CursorXY))
                        {
                            sf.Alignment = StringAlignment.Near;
                            //设置光标在最后位置时坐标位置
                            if (lineInfo.iCoordinateIndex < drawPoint.Count)
                            {
                                g.DrawString(currentWavelength, font, brush2, drawPoint[lineInfo.iCoordinateIndex].X + 5, 20, sf);
                            }
                            else
                            {
                                g.DrawString(currentWavelength, font, brush2, drawPoint[drawPoint.Count - 1].X + 5, 20, sf);
                            }     
                        }
                        // Listeners get the cursor text on every repaint where the cursor line is
                        // shown, not only when the cursor moves.
                        if (cursorMove != null)
                        {
                            cursorMove(currentWavelength);
                        }
                    }
                    #endregion

                    #region 绘制事件点
                    if (eventIndexShow)
                    {
                        using (StringFormat sf = new StringFormat())
                        using (Font font = new Font("Arial", 16, GraphicsUnit.Pixel))
                        using (Pen pen2 = new Pen(Color.FromArgb(255, SetConfig.Instance.ColorConfig.EventMark), 1.0f))
                        using (SolidBrush brush2 = new SolidBrush(Color.White))
                        {
                            if (!bPrintColor)
                            {
                                pen2.Color = Color.Black;
                            }
                            sf.LineAlignment = StringAlignment.Far;
                            sf.Alignment = StringAlignment.Near;
                            brush2.Color = pen2.Color;

                            int sNum = 0;
                            for (int i = 0; i < sorStruct.sor.KeyEvents.sKeyEventTotalNum; i++)
                            {
                                // Same sample spacing as in GetEventLength: twice the first data
                                // spacing divided by 1e8, then scaled by 1e4. This local value
                                // hides the waveLength field.
                                double waveLength = 2.0 * sorStruct.sor.FixedParams.iDataSpacing[0] / Math.Pow(10.0, 8.0);
                                //根据波长转换横坐标
                                waveLength *= Math.Pow(10.0, 4.0);
                                // Turn the event's propagation time into a sample index. For
                                // example, a spacing of 50000 gives 1.0, so a time of 500 maps to
                                // index 1000.
                                int iCursorPos = (int)Math.Round(sorStruct.sor.KeyEvents.pKeyEventInfo[i].iEventPropagationTime * 2 / waveLength);
                                // Skip events whose index falls past the drawn points, so
                                // drawPoint is never read out of range.
                                if (iCursorPos >= drawPoint.Count)
                                {
                                    continue;
                                }

                                // When a start event is set, earlier events show "*", the start
                                // shows "S", the end (or the last event when no end is set) shows
                                // "E", and the events in between are numbered relative to the
                                // start.
                                if (FormMain.eventStartIndex > 0)
                                {
                                    if (i == FormMain.eventStartIndex)
                                    {
                                        g.DrawString("S", font, brush2, drawPoint[iCursorPos].X - 6.5f, height - drawPoint[iCursorPos].Y + 10, sf);
                                    }
                                    else if (i < FormMain.eventStartIndex)
                                    {
                                        // The first event sits at the left edge, so its label is
                                        // moved left by less than the others.
                                        if (i == 0)
                                        {
                                            g.DrawString("*", font, brush2, drawPoint[iCursorPos].X - 2f, height - drawPoint[iCursorPos].Y + 10, sf);
                                        }
                                        else
                                        {
                                            g.DrawString("*", font, brush2, drawPoint[iCursorPos].X - 6.5f, height - drawPoint[iCursorPos].Y + 10, sf);
                                        }
                                    }
                                    else
                                    {
                                        if (FormMain.eventEndIndex > 0)
                                        {
                                            if (i == FormMain.eventEndIndex)
                                            {
                                                g.DrawString("E", font, brush2, drawPoint[iCursorPos].X - 6.5f, height - drawPoint[iCursorPos].Y + 10, sf);
                                            }
                                            else if (i < FormMain.eventEndIndex)
                                            {
                                                g.DrawString((sNum - FormMain.eventStartIndex).ToString(), font, brush2, drawPoint[iCursorPos].X - 6.5f, height - drawPoint[iCursorPos].Y + 10, sf);
                                            }
                                            else
                                            {
                                                g.DrawString("*", font, brush2, drawPoint[iCursorPos].X - 6.5f, height - drawPoint[iCursorPos].Y + 10, sf);
                                            }
                                        }
                                        else
                                        {
                                            // With no end index set, the last key event is labeled
                                            // "E".
                                            if (i == sorStruct.sor.KeyEvents.sKeyEventTotalNum - 1)
                                            {
                                                g.DrawString("E", font, brush2, drawPoint[iCursorPos].X - 6.5f, height - drawPoint[iCursorPos].Y + 10, sf);
                                            }
                                            else
                                            {
                                                g.DrawString((sNum - FormMain.eventStartIndex).ToString(), font, brush2, drawPoint[iCursorPos].X - 6.5f, height - drawPoint[iCursorPos].Y + 10, sf);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (FormMain.eventEndIndex > 0)
                                    {
                                        if (i == 0)
                                        {
                                            g.DrawString("S", font, brush2, drawPoint[iCursorPos].X - 2f, height - drawPoint[iCursorPos].Y + 10, sf);
                                        }
                                        else if (i == FormMain.eventEndIndex)
                                        {
                                            g.DrawString("E", font, brush2, drawPoint[iCursorPos].X - 6.5f, height - drawPoint[iCursorPos].Y + 10, sf);
                                        }
                                        else if (i < FormMain.eventEndIndex)
                                        {
                                            g.DrawString(sNum.ToString(), font, brush2, drawPoint[iCursorPos].X - 6.5f, height - drawPoint[iCursorPos].Y + 10, sf);
                                        }
                                        else
                                        {
                                            g.DrawString("*", font, brush2, drawPoint[iCursorPos].X - 6.5f, height - drawPoint[iCursorPos].Y + 10, sf);
                                        }
                                    }
                                    else
                                    {
                                        if (i == 0)
                                        {
                                            g.DrawString("S", font, brush2, drawPoint[iCursorPos].X - 2f, height - drawPoint[iCursorPos].Y + 10, sf);
                                        }
                                        else if (i == sorStruct.sor.KeyEvents.sKeyEventTotalNum - 1)
                                        {
                                            g.DrawString("E", font, brush2, drawPoint[iCursorPos].X - 6.5f, height - drawPoint[iCursorPos].Y + 10, sf);
                                        }
                                        else
                                        {
                                            g.DrawString(sNum.ToString(), font, brush2, drawPoint[iCursorPos].X - 6.5f, height - drawPoint[iCursorPos].Y + 10, sf);
                                        }
                                    }
                                }
                                // sNum counts only the events that are drawn, because the continue
                                // above skips the increment.
                                sNum++;

                            }
                        }
                    }
                    #endregion



                    #region 标记信息文本提示
                    //标记信息文本提示
                    if (bshow1)
                    {
                        using (StringFormat sf = new StringFormat())
                        using (Font font = new Font("Arial", 16, GraphicsUnit.Pixel))
                        using (Pen pen2 = new Pen(Color.FromArgb(255, cMarkShowColor1), 1.0f))
                        using (SolidBrush brush2 = new SolidBrush(Color.White))
                        {
                            if (!bPrintColor)
                            {
                                pen2.Color = Color.Black;
                            }
                            sf.LineAlignment = StringAlignment.Far;
                            sf.Alignment = StringAlignment.Near;
                            brush2.Color = pen2.Color;
                            // iMark1 to iMark4 are used as indexes into drawPoint with no bounds
                            // check, so every mark index must stay below drawPoint.Count.
                            g.DrawString("①", font, brush2, drawPoint[iMark1].X - 8.5f, height - drawPoint[iMark1].Y + 10, sf);
                            // The mark's plot position is kept for the slope line, which is drawn
                            // after the coordinate system is flipped back.
                            pf1.X = drawPoint[iMark1].X;
                            pf1.Y = drawPoint[iMark1].Y;

                        }
                    }

                    if (bshow2)
                    {
                        using (StringFormat sf = new StringFormat())
                        using (Font font = new Font("Arial", 16, GraphicsUnit.Pixel))
                        using (Pen pen2 = new Pen(Color.FromArgb(255, cMarkShowColor2), 1.0f))
                        using (SolidBrush brush2 = new SolidBrush(Color.White))
                        {
                            if (!bPrintColor)
                            {
                                pen2.Color = Color.Black;
                            }

                            sf.LineAlignment = StringAlignment.Far;
                            sf.Alignment = StringAlignment.Near;
                            brush2.Color = pen2.Color;
                            g.DrawString("②", font, brush2, drawPoint[iMark2].X - 8.5f, height - drawPoint[iMark2].Y + 10, sf);
                            pf2.X = drawPoint[iMark2].X;
                            pf2.Y = drawPoint[iMark2].Y;

                        }
                        // The mark measurements are recalculated on every repaint while mark 2 is
                        // shown, and again below when mark 4 is shown.
                        CalculateMarkInfo();
                        
                        
                    }
                    if (bshow3)
                    {
                        using (StringFormat sf = new StringFormat())
                        using (Font font = new Font("Arial", 16, GraphicsUnit.Pixel))
                        using (Pen pen2 = new Pen(Color.FromArgb(255, cMarkShowColor3), 1.0f))
                        using (SolidBrush brush2 = new SolidBrush(Color.White))
                        {
                            if (!bPrintColor)
                            {
                                pen2.Color = Color.Black;
                            }

                            sf.LineAlignment = StringAlignment.Far;
                            sf.Alignment = StringAlignment.Near;
                            brush2.Color = pen2.Color;
                            g.DrawString("③", font, brush2, drawPoint[iMark3].X - 8.5f, height - drawPoint[iMark3].Y + 10, sf);
                            pf3.X = drawPoint[iMark3].X;
                            pf3.Y = drawPoint[iMark3].Y;

                        }
                    }
                    if (bshow4)
                    {
                        using (StringFormat sf = new StringFormat())
                        using (Font font = new Font("Arial", 16, GraphicsUnit.Pixel))
                        using (Pen pen2 = new Pen(Color.FromArgb(255, cMarkShowColor4), 1.0f))
                        using (SolidBrush brush2 = new SolidBrush(Color.White))
                        {
                            if (!bPrintColor)
                            {
                                pen2.Color = Color.Black;
                            }
                            sf.LineAlignment = StringAlignment.Far;
                            sf.Alignment = StringAlignment.Near;
                            brush2.Color = pen2.Color;
                            g.DrawString("④", font, brush2, drawPoint[iMark4].X - 8.5f, height - drawPoint[iMark4].Y + 10, sf);
                            pf4.X = drawPoint[iMark4].X;
                            pf4.Y = drawPoint[iMark4].Y;

                        }
                        CalculateMarkInfo();
                    }
                    // Flip once more after the labels so the slope lines below are drawn in the
                    // same bottom-up space as the trace and the marks stored in pf1 to pf4.
                    g.TranslateTransform(0, (float)height - 1.0f);
                    g.ScaleTransform(1, -1);
                    #endregion

                    #region 斜率
                    if (bSlope)
                    {
                        using (Pen pen2 = new Pen(Color.FromArgb(255, Color.OrangeRed), 1.0f))
                        {
                            if (!bPrintColor)
                            {
                                pen2.Color = Color.Black;
                            }
                           
                            // A slope line is drawn only when both ends of its pair are visible:
                            // marks 1 and 2 go with bshow2, and marks 3 and 4 go with bshow4.
                            if (bshow2)
                            {
                                g.DrawLine(pen2, pf1, pf2);
                            }
                            if (bshow4)
                            {
                                g.DrawLine(pen2, pf3, pf4);
                            }
                        }
                    }
                    #endregion

                    #region 拖动鼠标显示提示信息
                    if (pointInfoShow)
                    {
                        // The drag tooltip uses top-down mouse coordinates, so the axis is flipped
                        // for the text and flipped back at the end of this block.
                        g.TranslateTransform(0, (float)height - 1.0f);
                        g.ScaleTransform(1, -1);
                        using (StringFormat sf = new StringFormat())
                        using (Font font = new Font("Arial", 12, GraphicsUnit.Pixel))
                        using (Pen pen2 = new Pen(Color.Black, 1.0f))
                        using (SolidBrush brush2 = new SolidBrush(Color.Black))
                        {
                            SizeF sizef = g.MeasureString(pointInfo, font);

                            brush2.Color = Color.White;
                            g.FillRectangle(brush2, pointP.X + 0, pointP.Y + 20, sizef.Width, sizef.Height + 6);

                            brush2.Color = Color.Black;
                            g.DrawString(pointInfo, font, brush2, pointP.X + 0, pointP.Y + 23);
                        }
                        // Restore the flip so the transform state after this block matches the
                        // state before it.
                        g.TranslateTransform(0, (float)height - 1.0f);
                        g.ScaleTransform(1, -1);
                    }
                    #endregion
                }
                #endregion
            }
        }
        #endregion

        /// <summary>
        /// 不同分辨波长绘图
        /// </summary>
        /// <returns>波长</returns>
        double GetWaveLength()
        {
            // Returns the full acquisition range in kilometres. If the range is given as time, it
            // is converted with the speed of light in vacuum (299.792458 m/µs) and the group
            // index, which is stored times 100000. When the range is not positive, the stored
            // distance divided by 10000 is used instead.
            double data = 0;
            if (sorStruct.sor.FixedParams.iAcqRange > 0)
            {
                // For example, a range of 1000000 (100 units), with a group index of 146800
                // (1.468), gives 100 × 299.792458 / 1.468 / 1000, which is about 20.42.
                data = (1.0 * sorStruct.sor.FixedParams.iAcqRange / 10000d) * 299.792458 / (sorStruct.sor.FixedParams.iGroupIndex / 100000d) / 1000d;
            }
            else
            {
                data = sorStruct.sor.FixedParams.iAcqRangeDis / 10000d;
            }

            return data;
        }

        /// <summary>
        /// 光标移动时获取距离
        /// </summary>
        /// <param name="iCursorPos">光标位置索引</param>
        /// <returns></returns>
        double GetEventLength(int iCursorPos)
        {
            // The group index is stored scaled by 100000, so 146800 means a refractive index of
            // 1.468.
            double dRefIdx = sorStruct.sor.FixedParams.iGroupIndex / 100000d;
            double dOrgRes = 2.0 * sorStruct.sor.FixedParams.iDataSpacing[0] / Math.Pow(10.0, 8.0);  // x 轴上的一个单位是多少秒
            // The sample rate is taken before dOrgRes is rescaled, so the rescaling does not
            // change it.
            double dSampleFreq = 1f / dOrgRes;

            dOrgRes *= Math.Pow(10.0, 4.0);           // 波形中，希望每一个单位是多少
            double C = 299.792458;                    // 光速
            // Distance is the sample index times c divided by twice the index times the sample
            // rate, where the factor of 2 accounts for the round trip. The spacing scaling on the
            // line above does not affect this result.
            double fLen = iCursorPos * C / (2.0 * dRefIdx * dSampleFreq);

            // Divide by 1000 to give kilometres.
            return fLen / 1000d;
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        private PictureBox picWave;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private Panel vPanel;
        private PictureBox vScroll;
        private PictureBox pictureBox5;
        private Panel hPanel;
        private PictureBox hScroll;
        private PictureBox pictureBox6;
        private System.Windows.Forms.Timer timer1;
        private Button btnVZoomOut;
        private Button btnVZoomIn;
        private Button btnHZoomOut;
        private Button btnHZoomIn;
        private Button btnVHZoomIN;
        private Button btnVHZoomOut;
        private PictureBox pictureBox8;
        private Button btn4dian;
        private Button btn3;
        private Button btn2;
        private Button btnY2;
        private Button btn1;
        private Button btn2dian;
        private Button btnRestore;
        private TextBox tbEnd;
        private TextBox txtUnitEnd;
        private TextBox txtUnitBegin;
        private TextBox tbSoure;
        private Button button2;
        private Button btnClearMark;
        private Button btnClearTrace;
        private Button btnLNK;
        private Button btnSFT;
        private Button btnTPA;
        public Button btnAddEvent;
        private ToolTip toolTip1;
        private ToolTip toolTip2;
        private ToolTip toolTip3;
        private ToolTip toolTip4;
        private ToolTip toolTip5;
        private ToolTip toolTip6;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolTip toolTip7;
        private ToolTip toolTip8;
        private ToolTip toolTip9;
        private ToolTip toolTip10;
        private ToolTip toolTip11;
        private ToolTip toolTip12;
        private ToolTip toolTip13;
        private ToolTip toolTip14;
        private TextBox textBox2;
        private TextBox textBox1;
        public Button btnNextCure;
        public Button btnMove;
        private PictureBox picSorName;
        private DoubleBufferPanel doubleBufferPanel1;
        private DataGridView dgvIp;
        private PictureBox picDown;
        private Panel panel1;
        private PictureBox picMid;
        private PictureBox picUp;
        private System.Windows.Forms.Label lbName;
        private DataGridViewTextBoxColumn Column1;
    }
}
