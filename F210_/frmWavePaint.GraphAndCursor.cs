using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ZedGraph;
using F210_.Properties;

namespace F210_
{
    public partial class frmWavePaint : DockContent
    {
        #region 委托事件
        //混纤文件画下一条曲线（参数为曲线索引）
        private Action<int> aa = null;
        //波形列表选中的文件改变（参数为文件路径）
        private Action<string> ab = null;
        //在光标处添加事件：光标横坐标、波长、点数、光标索引
        private Action<double, double, int, int> z = null;

        /// <summary>
        /// 标记点的测量结果：熔接损耗、回波损耗，1-2 段和 3-4 段的损耗、距离、衰减
        /// </summary>
        public event Action<string[]> OnCalMarkInfo
        {
            add { setFiberSection += value; }
            remove { setFiberSection -= value; }
        }

        /// <summary>
        /// 光标位置的文字
        /// </summary>
        public event Action<string> OnCursorDis
        {
            add { cursorMove += value; }
            remove { cursorMove -= value; }
        }

        public event Action<double, double, int, int> SetStart
        {
            add { z += value; }
            remove { z -= value; }
        }

        public event Action<int> PaintNextBeltarixCure
        {
            add { aa += value; }
            remove { aa -= value; }
        }
        #endregion

        #region 创建曲线
        /// <summary>
        /// 显示一条迹线：全部数据、光标在起点、不缩放；标记点取该迹线上次的位置
        /// </summary>
        public void CreateGraph(SOR_STRUCT _sor)
        {
            sorStruct = _sor;
            myptList = _sor.ptList.Clone();
            realPoint = ToPointList(_sor.ptList);
            myRealPoint = new List<PointF>();
            // The list is cleared for every load, so a normal file never draws curves left over
            // from a mixed-fibre file.
            realPointList.Clear();
            if (_sor.isBeltarixFile)
            {
                foreach (PointPairList list in _sor.ptBeltarixList)
                {
                    realPointList.Add(ToPointList(list).ToArray());
                }
                beltarixCureIndex = _sor.curBeltarixIndex;
            }
            InitGraph();
        }

        /// <summary>
        /// 双向分析：两条曲线，光标与标记在第一条上
        /// </summary>
        public void CreateGraph1(SOR_STRUCT _sor)
        {
            sorStruct = _sor;
            myptList = _sor.ptList.Clone();
            // ptlist2 needs at least two lists. myptList still copies ptList, not the pair that is
            // drawn.
            realPoint = ToPointList(_sor.ptlist2[0]);
            myRealPoint = ToPointList(_sor.ptlist2[1]);
            realPointList.Clear();
            InitGraph();
        }

        /// <summary>
        /// 关闭全部迹线后清空波形
        /// </summary>
        public void CloseGraph()
        {
            sorStruct = null;
            sorName = string.Empty;
            realPoint = new List<PointF>();
            myRealPoint = new List<PointF>();
            realPointList.Clear();
            drawPoint.Clear();
            drawPoint1.Clear();
            drawPointList.Clear();
            LineInitialize();
            // Marker flags are cleared so that mouse handling and CalculateMarkInfo do nothing
            // until a trace is loaded.
            bshow1 = bshow2 = bshow3 = bshow4 = false;
            eventIndexShow = false;
            currentWavelength = string.Empty;
            tbSoure.Text = string.Empty;
            tbEnd.Text = string.Empty;
            btn2or4 = Btn2or4.none;
            btn2dian.Image = Resources.Two2;
            btn4dian.Image = Resources.Four2;
            foreach (Button b in btns)
            {
                b.Enabled = false;
            }
            picWave.Invalidate();
            pictureBox8.Invalidate();
        }

        private static List<PointF> ToPointList(PointPairList list)
        {
            List<PointF> points = new List<PointF>(list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                // X becomes the sample index, and the source X values are dropped. Every
                // index-based lookup here relies on this.
                points.Add(new PointF(i, (float)list[i].Y));
            }
            return points;
        }

        private void InitGraph()
        {
            colors = new Color[] { SetConfig.Instance.ColorConfig.WaveOne, SetConfig.Instance.ColorConfig.WaveTwo, SetConfig.Instance.ColorConfig.WaveThree, SetConfig.Instance.ColorConfig.WaveFour };
            waveLength = sorStruct.sor.FixedParams.sActualWavelength / 10.0;
            LineInitialize();
            lineInfo.XPointTotal = lineInfo.XPointShow = realPoint.Count;
            // As FormWave: the level axis runs to the highest level + 5 dB, at most 60 dB.
            double max = Math.Max(GetListMax(realPoint), GetListMax(myRealPoint)) + 5;
            // For example, a highest level of 42.3 gives a 47.3 dB axis, while 58 gives 60 instead
            // of 63.
            lineInfo.YPointTotal = lineInfo.YPointShow = max > 60 ? 60 : max;
            vScroll.Top = 1;
            hScroll.Left = 1;
            // Every newly loaded trace starts in two-point (TPA) mode; its markers are kept in markTexts.
            bTPA = true;
            bLSA = false;
            btn2or4 = Btn2or4.none;
            btn2dian.Image = Resources.Two2;
            btn4dian.Image = Resources.Four2;
            TextObj[] marks = sorStruct.markTexts;
            // markTexts must hold at least four entries. Each placed marker's Tag must be a boxed
            // int sample index, or the casts below throw.
            bshow1 = marks[0] != null;
            bshow2 = marks[1] != null;
            bshow3 = marks[2] != null;
            bshow4 = marks[3] != null;
            iMark1 = bshow1 ? (int)marks[0].Tag : 0;
            iMark2 = bshow2 ? (int)marks[1].Tag : 0;
            iMark3 = bshow3 ? (int)marks[2].Tag : 0;
            iMark4 = bshow4 ? (int)marks[3].Tag : 0;
            // Once a pair's second marker is placed, that pair's placing button is disabled, and
            // its two marker buttons become usable.
            btn2dian.Enabled = !bshow2;
            btn4dian.Enabled = !bshow4;
            btn1.Enabled = btn2.Enabled = bshow2;
            btnY2.Enabled = btn3.Enabled = bshow4;
            // No marker button stays selected from the previous trace.
            bMark1Clicked = bMark2Clicked = bMark3Clicked = bMark4Clicked = false;
            cMarkShowColor1 = cMarkShowColor2 = cMarkShowColor3 = cMarkShowColor4 = Color.FromArgb(255, 0, 0);
            btn1.Image = Resources.Mark12;
            btn2.Image = Resources.Mark22;
            btnY2.Image = Resources.Mark32;
            btn3.Image = Resources.Mark42;
            // SetCursor runs first so currentWavelength is current. CalculateMarkInfo runs only
            // after iMark1..iMark4 have been restored from the markers.
            SetCursor(0);
            SetLabelValue();
            CalculateMarkInfo();
            picWave.Invalidate();
            pictureBox8.Invalidate();
        }
        #endregion

        #region 光标
        /// <summary>
        /// 光标移到某个采样点，更新光标文字（距离和电平）
        /// </summary>
        private void SetCursor(int index)
        {
            if (realPoint.Count == 0)
            {
                return;
            }
            // Out-of-range indexes from callers are clamped rather than rejected.
            index = Math.Max(0, Math.Min(index, realPoint.Count - 1));
            lineInfo.iCoordinateIndex = index;
            double unit;
            string unitName = FormProperties.DistanceUnit(out unit);
            currentWavelength = (GetEventLength(index) * unit).ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum) + " " + unitName
                + "  " + realPoint[index].Y.ToString("f" + SetConfig.Instance.UnitConfig.DBDecimalNum) + " dB";
        }

        /// <summary>
        /// 鼠标横坐标对应的采样点
        /// </summary>
        private int IndexAt(int x)
        {
            // The pixel is scaled into the shown window and offset by XBegin. For example, XBegin
            // 0, XPointShow 1000 and a 501-pixel width put x = 250 at sample 500. The Max guards a
            // zero-width box, and the clamp keeps the result inside realPoint.
            int index = (int)Math.Round(lineInfo.XBegin + x * lineInfo.XPointShow / Math.Max(picWave.Width - 1, 1));
            return Math.Max(0, Math.Min(index, realPoint.Count - 1));
        }

        /// <summary>
        /// 光标移到事件表中选中的事件
        /// </summary>
        public void EventsRowClick(int eventIndex)
        {
            if (sorStruct == null || eventIndex < 0 || eventIndex >= sorStruct.sor.KeyEvents.sKeyEventTotalNum)
            {
                return;
            }
            // The factor 2 cancels, so the sample index is propagation time / (iDataSpacing[0] ×
            // 1e-4), rounded. For example, iDataSpacing[0] = 50000 gives sampleSp 10, and a
            // propagation time of 1000 lands on sample 200.
            double sampleSp = 2.0 * sorStruct.sor.FixedParams.iDataSpacing[0] / Math.Pow(10.0, 8.0) * Math.Pow(10.0, 4.0);
            SetCursor((int)Math.Round(sorStruct.sor.KeyEvents.pKeyEventInfo[eventIndex].iEventPropagationTime * 2 / sampleSp));
            GetXBegin();
            SetLabelValue();
            picWave.Invalidate();
        }

        /// <summary>
        /// 自动搜索事件（替换迹线的事件表），并在曲线上标出事件
        /// </summary>
        public void AutoSeacheEvents()
        {
            SearchEvents();
            eventIndexShow = true;
            picWave.Invalidate();
        }
        #endregion

        #region 鼠标操作
        private void picWave_Paint(object sender, PaintEventArgs e)
        {
            DrawWave(e.Graphics, picWave.Width, picWave.Height, true);
        }

        /// <summary>
        /// 左键按下：选中的标记（btn1..btn3）跟随鼠标移动，否则光标移到鼠标处
        /// </summary>
        private void picWave_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || realPoint.Count == 0)
            {
                return;
            }
            bMouseLeftClick = true;
            // A drag needs both the marker's button selected and the marker placed. Otherwise the
            // press just moves the cursor.
            bMoveMark1 = bMark1Clicked && bshow1;
            bMoveMark2 = bMark2Clicked && bshow2;
            bMoveMark3 = bMark3Clicked && bshow3;
            bMoveMark4 = bMark4Clicked && bshow4;
            if (!(bMoveMark1 || bMoveMark2 || bMoveMark3 || bMoveMark4))
            {
                SetCursor(IndexAt(e.X));
            }
            picWave.Invalidate();
        }

        private void picWave_MouseMove(object sender, MouseEventArgs e)
        {
            if (!bMouseLeftClick || realPoint.Count == 0)
            {
                return;
            }
            int index = IndexAt(e.X);
            if (bMoveMark1 || bMoveMark2 || bMoveMark3 || bMoveMark4)
            {
                // Only one marker moves per drag. If several flags were set, the lowest-numbered
                // marker wins.
                MoveMark(bMoveMark1 ? 0 : bMoveMark2 ? 1 : bMoveMark3 ? 2 : 3, index);
            }
            else
            {
                SetCursor(index);
                pointInfo = currentWavelength;
                pointP = e.Location;
                pointInfoShow = true;
            }
            picWave.Invalidate();
        }

        /// <summary>
        /// 左键弹起：两点/四点模式下在光标处放下一个标记
        /// </summary>
        private void picWave_MouseUp(object sender, MouseEventArgs e)
        {
            if (!bMouseLeftClick)
            {
                return;
            }
            bMouseLeftClick = false;
            // A marker is placed only on a plain click in 2- or 4-point mode, never at the end of
            // a marker drag.
            if (!(bMoveMark1 || bMoveMark2 || bMoveMark3 || bMoveMark4) && btn2or4 != Btn2or4.none && sorStruct != null)
            {
                SetCursor(IndexAt(e.X));
                DrawMark(e.X, e.Y);
                CalculateMarkInfo();
            }
            bMoveMark1 = bMoveMark2 = bMoveMark3 = bMoveMark4 = false;
            pointInfoShow = false;
            picWave.Invalidate();
        }

        /// <summary>
        /// 移动一个标记，标记保持 ①≤②≤③≤④ 的顺序
        /// </summary>
        private void MoveMark(int mark, int index)
        {
            // Only the adjacent markers bound the move, and the lower neighbour is applied first.
            // The order still holds across all four because each marker always sits between its
            // neighbours. For example, with marks at 100, 200, 300 and 400, dragging ③ to 150
            // stops it at 200.
            int[] marks = { iMark1, iMark2, iMark3, iMark4 };
            bool[] shown = { bshow1, bshow2, bshow3, bshow4 };
            if (mark > 0 && shown[mark - 1])
            {
                index = Math.Max(index, marks[mark - 1]);
            }
            if (mark < 3 && shown[mark + 1])
            {
                index = Math.Min(index, marks[mark + 1]);
            }
            switch (mark)
            {
                case 0: iMark1 = index; break;
                case 1: iMark2 = index; break;
                case 2: iMark3 = index; break;
                default: iMark4 = index; break;
            }
            // The marker's Tag is the stored position that InitGraph reads back when this trace is
            // shown again. It is never null here, because a drag starts only for a marker whose
            // bshow flag is set.
            sorStruct.markTexts[mark].Tag = index;
            CalculateMarkInfo();
        }
        #endregion

        #region 标记测量
        /// <summary>
        /// 由标记点计算测量结果（TPA：两点连线；LSA：最小二乘拟合），并通知属性窗格
        /// </summary>
        private void CalculateMarkInfo()
        {
            if (sorStruct == null || realPoint.Count == 0)
            {
                return;
            }
            PointF[] p = new PointF[4];
            // A pair's points are filled only once its second marker exists. Until then, p keeps
            // default (0,0) entries, which are never used.
            if (sorStruct.markTexts[1] != null)
            {
                p[0] = realPoint[iMark1];
                p[1] = realPoint[iMark2];
            }
            if (sorStruct.markTexts[3] != null)
            {
                p[2] = realPoint[iMark3];
                p[3] = realPoint[iMark4];
            }
            // When neither mode is active, the previous strings are left as they were, but they
            // are still sent below.
            if (bTPA || bLSA)
            {
                if (sorStruct.markTexts[1] != null)
                {
                    double m, n;
                    if (bTPA)
                    {
                        double[] mn = PublicFunction.MultiLineTPA(p[0], p[1]);
                        m = mn[1];
                        n = mn[0];
                        sLoss12 = (p[0].Y - p[1].Y).ToString("0.000");
                    }
                    else
                    {
                        double[] mn = FitLine(iMark1, iMark2);
                        m = mn[1];
                        n = mn[0];
                        // With a fitted line the loss reduces to slope × (x① − x②). For example, a
                        // slope of -0.02 with markers at 100 and 600 gives 10.000.
                        sLoss12 = (m * p[0].X + n - (m * p[1].X + n)).ToString("0.000");
                    }
                    // Return loss from the levels summed from ① up to ②, scaled by the level at ①.
                    float fTmp = 0;
                    // The sum covers the samples from ① to ② but excludes ②, and a zero level at ①
                    // is replaced by 1. For example, 100 samples of level 10 give a sum of 1000
                    // and a ratio of 100, so the result is -64 + 20 = -44.000.
                    for (int i = iMark1; i < iMark2; i++)
                    {
                        fTmp += realPoint[i].Y;
                    }
                    sReturnLoss = (-64 + 10 * Math.Log10(fTmp / (p[0].Y != 0 ? p[0].Y : 1))).ToString("0.000");
                    sSpliceLoss = "";
                    sDistance12 = (GetEventLength(iMark2) - GetEventLength(iMark1)).ToString("0.000");
                    // Loss and distance are parsed back from their 3-decimal strings, so the
                    // factor uses the rounded values. ToString and float.Parse both use the
                    // current culture, so the round trip stays consistent.
                    sAttenuationFactor12 = (float.Parse(sLoss12) / float.Parse(sDistance12)).ToString("0.000");
                    if (sorStruct.markTexts[3] != null)
                    {
                        double m2, n2;
                        if (bTPA)
                        {
                            double[] mn = PublicFunction.MultiLineTPA(p[2], p[3]);
                            m2 = mn[1];
                            n2 = mn[0];
                        }
                        else
                        {
                            double[] mn = FitLine(iMark3, iMark4);
                            m2 = mn[1];
                            n2 = mn[0];
                        }
                        // Once a second pair exists, return loss is no longer reported; the splice
                        // loss is the gap at ② between line ①-② and line ③-④ extended back.
                        sReturnLoss = "";
                        sSpliceLoss = ((m * p[1].X + n) - (m2 * p[1].X + n2)).ToString("0.000");
                        // The loss between ③ and ④ is always read from the line, even in TPA mode,
                        // where that line passes through both points.
                        sLoss23 = ((m2 * p[2].X + n2) - (m2 * p[3].X + n2)).ToString("0.000");
                        sDistance23 = (GetEventLength(iMark4) - GetEventLength(iMark3)).ToString("0.000");
                        sAttenuationFactor23 = (float.Parse(sLoss23) / float.Parse(sDistance23)).ToString("0.000");
                    }
                    else
                    {
                        sLoss23 = "";
                        sDistance23 = "";
                        sAttenuationFactor23 = "";
                    }
                }
                else
                {
                    sSpliceLoss = sReturnLoss = sLoss12 = sDistance12 = sAttenuationFactor12 = sLoss23 = sDistance23 = sAttenuationFactor23 = "";
                }
            }
            // The array order matches the OnCalMarkInfo summary, and listeners index into it by
            // position.
            if (setFiberSection != null)
            {
                setFiberSection(new string[] { sSpliceLoss, sReturnLoss, sLoss12, sDistance12, sAttenuationFactor12, sLoss23, sDistance23, sAttenuationFactor23 });
            }
        }

        /// <summary>
        /// 两个采样点之间的最小二乘直线：[0] 截距，[1] 斜率
        /// </summary>
        private double[] FitLine(int begin, int end)
        {
            // The sample at end is left out of the fit. With fewer than two samples it falls back
            // to the line through the two end points, so FitLine always returns [intercept,
            // slope].
            int count = end - begin;
            if (count < 2)
            {
                return PublicFunction.MultiLineTPA(realPoint[begin], realPoint[end]);
            }
            double[] x = new double[count];
            double[] y = new double[count];
            for (int i = 0; i < count; i++)
            {
                x[i] = realPoint[begin + i].X;
                y[i] = realPoint[begin + i].Y;
            }
            return PublicFunction.MultiLineLSA(x, y, count, 1);
        }

        /// <summary>
        /// 显示区起点和终点的距离
        /// </summary>
        private void SetLabelValue()
        {
            if (realPoint.Count == 0)
            {
                tbSoure.Text = string.Empty;
                tbEnd.Text = string.Empty;
                return;
            }
            double unit;
            string unitName = FormProperties.DistanceUnit(out unit);
            string format = "f" + SetConfig.Instance.UnitConfig.DisDecimalNum;
            // The end index is clamped to the last sample. For example, XBegin 900 with 200 shown
            // on 1000 points reads sample 999.
            int end = (int)Math.Min(lineInfo.XBegin + lineInfo.XPointShow, realPoint.Count - 1);
            tbSoure.Text = (GetEventLength((int)lineInfo.XBegin) * unit).ToString(format);
            tbEnd.Text = (GetEventLength(end) * unit).ToString(format);
            txtUnitBegin.Text = unitName;
            txtUnitEnd.Text = unitName;
        }

        private float GetListMax(List<PointF> list)
        {
            return list.Count == 0 ? 0 : list.Max(p => p.Y);
        }
        #endregion

        #region 坐标转换
        /// <summary>
        /// 按当前显示区（lineInfo）把数据点换算为绘图坐标（纵轴向上）
        /// </summary>
        private bool changeToDrawPoints(List<PointF> listDrawPointsAll, int width, int height)
        {
            if (listDrawPointsAll.Count == 0)
            {
                return false;
            }
            drawPoint.Clear();
            drawPoint.AddRange(ToDrawPoints(listDrawPointsAll, width, height));
            // The stored cursor index may exceed this list, for example after switching traces, so
            // it is clamped before use.
            int index = Math.Min(lineInfo.iCoordinateIndex, drawPoint.Count - 1);
            lineInfo.CurrentX = drawPoint[index].X;
            lineInfo.CurrentY = drawPoint[index].Y;
            return true;
        }

        /// <summary>
        /// 混纤文件的全部曲线
        /// </summary>
        private bool changeToDrawPoints(List<PointF[]> listDrawPointsAll, int width, int height)
        {
            drawPointList.Clear();
            foreach (PointF[] points in listDrawPointsAll)
            {
                drawPointList.Add(ToDrawPoints(points, width, height).ToArray());
            }
            return drawPointList.Count > 0;
        }

        /// <summary>
        /// 第二条曲线（双向分析）
        /// </summary>
        private bool changeToDrawPoints1(List<PointF> listDrawPointsAll, int width, int height)
        {
            drawPoint1.Clear();
            drawPoint1.AddRange(ToDrawPoints(listDrawPointsAll, width, height));
            return drawPoint1.Count > 0;
        }

        private List<PointF> ToDrawPoints(IList<PointF> points, int width, int height)
        {
            List<PointF> result = new List<PointF>(points.Count);
            // Zero or negative spans are replaced by 1 to avoid division by zero.
            double xShow = Math.Max(lineInfo.XPointShow, 1);
            double yShow = lineInfo.YPointShow > 0 ? lineInfo.YPointShow : 1;
            foreach (PointF p in points)
            {
                // For example, XBegin 100, XPointShow 400 and an 801-pixel width place sample 300
                // at x = 400.
                result.Add(new PointF((float)((p.X - lineInfo.XBegin) * (width - 1) / xShow), (float)((p.Y - lineInfo.YBegin) * (height - 1) / yShow)));
            }
            return result;
        }
        #endregion

        #region 打印
        /// <summary>
        /// 当前波形的图片（不画光标）
        /// </summary>
        public Image GetImage(int width, int height, bool bPrintColor)
        {
            Bitmap image = new Bitmap(width, height);
            // The cursor line is hidden only while the image is drawn, and the previous setting is
            // restored afterwards.
            bool show = showCurrentLine;
            showCurrentLine = false;
            using (Graphics g = Graphics.FromImage(image))
            {
                DrawWave(g, width, height, bPrintColor);
            }
            showCurrentLine = show;
            picWave.Invalidate();
            return image;
        }

        /// <summary>
        /// 打印用的迹线参数和标记测量结果
        /// </summary>
        public SaveOrPrint GetProperties()
        {
            SaveOrPrint properties = new SaveOrPrint();
            if (sorStruct != null)
            {
                SOR_FXD fxd = sorStruct.sor.FixedParams;
                properties.FileName = sorStruct.sorFileName;
                // The stored value is in tenths, so for example 13100 prints as "1310 nm".
                properties.WaveLength = (fxd.sActualWavelength / 10.0).ToString("0.#") + " nm";
                properties.Distance = GetWaveLength().ToString("f" + SetConfig.Instance.UnitConfig.DisDecimalNum) + " km";
                // Only the first pulse width is printed. An empty or null array prints 0.
                properties.PulseWidth = (fxd.sPulseWidthsUsed != null && fxd.sPulseWidthsUsed.Length > 0 ? fxd.sPulseWidthsUsed[0] : 0) + " ns";
                // For example, a stored 146800 prints as 1.46800.
                properties.Refractive = (fxd.iGroupIndex / 100000.0).ToString("0.00000");
                properties.Average = fxd.iAveragesNum.ToString();
            }
            properties.CursorDis = currentWavelength;
            properties.BeginDis = tbSoure.Text;
            properties.EndDis = tbEnd.Text;
            properties.SpliceLoss = sSpliceLoss;
            properties.ReturnLoss = sReturnLoss;
            properties.Loss12 = sLoss12;
            properties.Distance12 = sDistance12;
            properties.AttenuationFactor12 = sAttenuationFactor12;
            properties.Loss23 = sLoss23;
            properties.Distance23 = sDistance23;
            properties.AttenuationFactor23 = sAttenuationFactor23;
            return properties;
        }

        /// <summary>
        /// 多条迹线打印完后恢复当前迹线的显示
        /// </summary>
        public void PrintMultComplete(SOR_STRUCT sor)
        {
            picWave.Invalidate();
            pictureBox8.Invalidate();
        }

        public Image MultWaveXPrint(SOR_STRUCT sor, int width, int height, float size, int multPrint)
        {
            return MultWaveXPrint(sor, width, height, size);
        }
        #endregion
    }
}
