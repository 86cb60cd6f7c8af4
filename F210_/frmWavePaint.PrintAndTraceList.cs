using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;

namespace F210_
{
    public partial class frmWavePaint : DockContent
    {
        #region 打印模块
        public Image MultWaveXPrint(SOR_STRUCT sor,int width, int height ,float size)//横坐标
        {
            Bitmap image = new Bitmap(width, height);
            // Keeps 10 px free at the right, so the unit text drawn near the right end stays
            // inside the bitmap.
            width = width - 10;
            Graphics g = Graphics.FromImage(image);
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            using (StringFormat sf = new StringFormat())
            {
                using (Font font = new Font("Arial Unicode MS", size))
                {
                    if (sor.sor.FixedParams.iAcqRange > 0)
                    {
                        // Distance range from acquisition range and group index: iAcqRange/10000
                        // times 299.792458, divided by iGroupIndex/100000, then by 1000. For
                        // example, 1000000 and 146800 give 100 * 299.792458 / 1.468 / 1000 ≈
                        // 20.42. The km branch below multiplies by 1, so this value is treated as
                        // kilometres.
                        mulitXMax = (double)sor.sor.FixedParams.iAcqRange / 10000 * 299.792458 / ((double)sor.sor.FixedParams.iGroupIndex / 100000) / 1000;
                    }
                    else
                    {
                        // With no acquisition range, the stored distance range scaled by 1/10000
                        // is used directly.
                        mulitXMax = (double)sor.sor.FixedParams.iAcqRangeDis / 10000;
                    }
                    double[] cur = new double[9];
                    double unit = 0;
                    // "10.00" is measured once as a typical label width and used to centre every
                    // label. Longer numbers are not re-measured.
                    SizeF sizeMax = g.MeasureString("10.00", font);

                    if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.M)
                    {
                        unit = 1000;
                        g.DrawString("m", font, Brushes.Black, ((float)width - sizeMax.Width / 2 + 4), 8, sf);
                    }
                    else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.KM)
                    {
                        unit = 1;
                        g.DrawString("km", font, Brushes.Black, ((float)width - sizeMax.Width / 2 + 4), 8, sf);

                    }
                    else if (SetConfig.Instance.UnitConfig.DisUnit == EnumDisUint.FT)
                    {
                        // ftUnit is divided by 1000 so the labels read in thousands of feet,
                        // matching the "kft" caption.
                        unit = FormProperties.ftUnit / 1000.0;
                        g.DrawString("kft", font, Brushes.Black, ((float)width - sizeMax.Width / 2 + 4), 8, sf);

                    }
                    else
                    {
                        unit = FormProperties.MileUnit;
                        g.DrawString("mi", font, Brushes.Black, ((float)width - sizeMax.Width / 2 + 4), 8, sf);
                    }

                    for (int i = 0; i < cur.Length; i++)
                    {
                        // The nine labels sit at tenths 1 to 9 of the range, in the chosen unit. A
                        // 20.42 km range in metres gives 2042, 4084 … 18378. The zero and
                        // full-range ends get no number here.
                        cur[i] = mulitXMax / 10 * (i + 1) * unit;
                    }
                    float ixVideoWidth = 0;
                    // Ten equal columns over the width left after the 10 px margin. Label i is
                    // centred on column boundary i+1, matching the grid lines drawn in
                    // ImagePrintMult.
                    ixVideoWidth = ixVideoWidth = (float)(width / 10.0);

                    for (int i = 0; i < 9; i++)
                    {
                        g.DrawString(cur[i].ToString("f2"), font, Brushes.Black, ixVideoWidth * (i + 1) - sizeMax.Width / 2 + 4, 8, sf);
                    }
                }
            }
            return image;
        }

        public Image MultWaveYPrint(SOR_STRUCT sor,int width, int height, float size, bool multPrint)//纵坐标
        {
            Bitmap image = new Bitmap(width, height);          
            // The last 10 px of height are reserved, so the "0.00" label at the bottom is not
            // clipped.
            height = height - 10;
            Graphics g = Graphics.FromImage(image);
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            using (StringFormat sf = new StringFormat())
            {
                using (Font font = new Font("Arial Unicode MS", size))
                {
                    sf.Alignment = StringAlignment.Far;
                    int Max;
                    int isMax;

                    if (multPrint)
                    {
                        // The dB scale is capped at 60, then raised to the next multiple of 8 so
                        // each of the 8 rows gets an even step. An exact multiple still gains a
                        // full 8: 40 becomes 48, and 37 becomes 40.
                        Max = mulitYMax > 60 ? 60: (int)mulitYMax;
                        isMax = Max % 8;

                        mulitYMax = Max + 8 - isMax;
                    }
                    else
                    {
                        // Single-trace printing takes its maximum from realPoint instead of the
                        // stored mulitYMax. The same cap of 60 and rounding to a multiple of 8
                        // follow.
                        Max = GetListMax(realPoint) > 60 ? 60 : (int)GetListMax(realPoint);
                        isMax = Max % 8;

                        mulitYMax = Max + 8 - isMax;
                    }

                    double[] cur = new double[7];
                    // cur[0] is the top grid line at 7/8 of the maximum, and cur[6] is at 1/8. For
                    // a maximum of 48, the labels run 42, 36 … 6 from top to bottom.
                    for (int i = 7; i > 0; i--)
                    {
                        cur[i - 1] = mulitYMax / 8 * (8 - i);
                    }

                    SizeF sizeMax = g.MeasureString("10.00", font);
                    float iyVideoHeight = 0;
                    float iHeight = 0;
                    iyVideoHeight = iHeight = (float)(height / 8.0);

                    int index = 0;
                    // Stops half a row short of the bottom, so only the seven inner lines get a
                    // value. The bottom is labelled "0.00" separately and the top is labelled
                    // "dB".
                    for (iHeight = iyVideoHeight; iHeight < height - (iyVideoHeight / 2); iHeight += iyVideoHeight)
                    {
                        g.DrawString(cur[index].ToString("f2"), font, Brushes.Black, width, iHeight - sizeMax.Height / 2, sf);
                        index++;
                    }
                    g.DrawString("dB", font, Brushes.Black, width, 0, sf);
                    g.DrawString("0.00", font, Brushes.Black, width, height - sizeMax.Height / 2, sf);
                }
            }
            return image;
        }
        #endregion

        #region 画主图
        #region 打印
        public Image ImagePrintMult(SOR_STRUCT sor, int width, int height)
        {
            Bitmap image = new Bitmap(width, height);

            Graphics g = Graphics.FromImage(image);

            float panelWidth = (float)(width / 10.0);

            // Flips the Y axis so trace values grow upward from the bottom edge. The grid and
            // curve below are drawn in this flipped space.
            g.TranslateTransform(0, height - 1);
            g.ScaleTransform(1.0f, -1.0f);
            using (Pen p = new Pen(Color.FromArgb(255, SetConfig.Instance.ColorConfig.PanelBackGround), 1))
            {
                using (SolidBrush s = new SolidBrush(Color.White))
                {
                    s.Color = p.Color;
                    if (!SetConfig.Instance.PrintConfig.bPrintColor)
                    {
                        s.Color = Color.Gray;
                    }
                    g.FillRectangle(s, 0, 0, width, height);

                }
            }
            float HPostion;
            if (SetConfig.Instance.WaveConfig.GridVisible)
            {
                using (Pen p = new Pen(Color.FromArgb(100, SetConfig.Instance.ColorConfig.PanelGridColor), 1))
                {
                    if (!SetConfig.Instance.PrintConfig.bPrintColor)
                    {
                        p.Color = Color.Black;
                    }
                    HPostion = panelWidth;

                    g.SmoothingMode = SmoothingMode.None;
                    p.DashStyle = DashStyle.Dot;
                    while (HPostion < (width - panelWidth / 2))
                    {
                        g.DrawLine(p, HPostion, 0, HPostion, height);
                        HPostion += panelWidth;
                    }
                    panelWidth = (float)(height / 8.0);
                    HPostion = panelWidth;
                    while (HPostion < (height - panelWidth / 2))
                    {
                        g.DrawLine(p, 0, HPostion, width, HPostion);
                        HPostion += panelWidth;
                    }

                }

            }

            if (sor != null)
            {
                for (int i = 0; i < sor.ptList.Count; i++)
                {
                    PointF p1 = new PointF(0, 0);
                    p1.X = (float)(sor.ptList[i].X);
                    p1.Y = (float)(sor.ptList[i].Y);
                    // Points are appended to the shared mulitWaveList. They are cleared again at
                    // the end of this method, so each print starts from an empty list.
                    mulitWaveList.Add(p1);
                }
            }
            int S = 0;
            int E = 0;
            // S and E keep the last event whose comment contains START or END. Both stay 0 when
            // nothing matches, and 0 is treated below as "no marker found".
            for (int i = 0; i < sor.sor.KeyEvents.sKeyEventTotalNum; i++)
            {
                if (sor.sor.KeyEvents.pKeyEventInfo[i].strComment.IndexOf("START") > -1)//START
                {
                    S = i;
                }
                if (sor.sor.KeyEvents.pKeyEventInfo[i].strComment.IndexOf("END") > -1)//END
                {
                    E = i;
                }
            }
            if (mulitWaveList.Count > 0)
            {
                // Adds 5 dB of headroom above the highest point and caps the result at 60. The
                // curve is then scaled to that value, rounded up to a multiple of 8, so it lines
                // up with the Y labels.
                int max = GetListMax(mulitWaveList) + 5 > 60 ? 60 : (int)(GetListMax(mulitWaveList) + 5);
                mulitYMax = max;
                // The X span becomes the number of samples, so every point of the trace fits
                // across the full width.
                mulitXMax = mulitWaveList.Count;
                int isMax = max % 8;

                if (changeToDrawPoints(mulitWaveList, width, height, 0, 0, mulitWaveList.Count, max + 8 - isMax))
                {
                    using (Pen p = new Pen(Color.FromArgb(255, colors[0]), 1))
                    {

                        if (!SetConfig.Instance.PrintConfig.bPrintColor)
                        {
                            p.Color = Color.Black;
                        }
                        p.LineJoin = LineJoin.Bevel;
                        p.DashStyle = DashStyle.Solid;
                        g.DrawCurve(p, PublicFunction.GetPointData(drawPoint, picWave.Width).ToArray(), 0f);
                    }
                }
            }
            // Applying the same translate and flip a second time cancels the first, returning to
            // normal top-down coordinates for text. This is why marker positions below use height
            // - drawPoint.Y.
            g.TranslateTransform(0, height - 1);
            g.ScaleTransform(1f, -1f);
            using (StringFormat sf = new StringFormat())
            {
                using (Font f = new Font("Arial", 16, GraphicsUnit.Pixel))
                {
                    using (Pen wellMarkPen = new Pen(Color.FromArgb(255, SetConfig.Instance.ColorConfig.EventMark), 1))
                    {
                        using (SolidBrush s = new SolidBrush(Color.White))
                        {
                            if (!SetConfig.Instance.PrintConfig.bPrintColor)
                            {
                                wellMarkPen.Color = Color.Black;
                            }
                            sf.LineAlignment = StringAlignment.Far;
                            sf.Alignment = StringAlignment.Near;
                            s.Color = wellMarkPen.Color;

                            int heventNum = 0;

                            for (int i = 0; i < sor.sor.KeyEvents.sKeyEventTotalNum; i++)
                            {
                                // p1 works out to iDataSpacing[0] * 2e-4, so x = round(time * 2 /
                                // p1). For example, a spacing of 5000 gives p1 = 1, and a
                                // propagation time of 100 lands on sample 200.
                                double p1 = (2 * sor.sor.FixedParams.iDataSpacing[0]) / Math.Pow(10, 8);
                                p1 = p1 * Math.Pow(10, 4);
                                int x = (int)Math.Round(sor.sor.KeyEvents.pKeyEventInfo[i].iEventPropagationTime * 2 / p1);
                                // Events past the last plotted sample are skipped so drawPoint is
                                // not indexed out of range. They still do not advance heventNum.
                                if (x >= drawPoint.Count)
                                {
                                    continue;
                                }
                                // When START is not the first event, earlier events are shown as
                                // "*". Events after START are numbered from 1 by subtracting S.
                                if (S > 0)
                                {

                                    if (i == S)
                                    {
                                        g.DrawString("S", f, s, drawPoint[x].X - (7 - 0.5f), height - drawPoint[x].Y + 10, sf);
                                    }
                                    else if (i < S)
                                    {
                                        // The first event sits near x = 0, so it is shifted by
                                        // only 2 px instead of 6.5 px to keep its label on the
                                        // bitmap.
                                        if (i == 0)
                                        {
                                            g.DrawString("*", f, s, drawPoint[x].X - (2 - 0), height - drawPoint[x].Y + 10, sf);
                                        }
                                        else
                                        {
                                            g.DrawString("*", f, s, drawPoint[x].X - (7 - 0.5f), height - drawPoint[x].Y + 10, sf);
                                        }
                                    }
                                    else
                                    {
                                        // With an END marker, events between S and E are numbered,
                                        // E is shown as "E", and later ones as "*". Without one,
                                        // the last event in the table is treated as the end.
                                        if (E > 0)
                                        {
                                            if (i == E)
                                            {
                                                g.DrawString("E", f, s, drawPoint[x].X - (7 - 0.5f), height - drawPoint[x].Y + 10, sf);
                                            }
                                            else if (i < E)
                                            {
                                                g.DrawString((heventNum - S).ToString(), f, s, drawPoint[x].X - (7 - 0.5f), height - drawPoint[x].Y + 10, sf);
                                            }
                                            else
                                            {
                                                g.DrawString("*", f, s, drawPoint[x].X - (7 - 0.5f), height - drawPoint[x].Y + 10, sf);
                                            }
                                        }
                                        else
                                        {
                                            if (i == sor.sor.KeyEvents.sKeyEventTotalNum - 1)
                                            {
                                                g.DrawString("E", f, s, drawPoint[x].X - (7 - 0.5f), height - drawPoint[x].Y + 10, sf);
                                            }
                                            else
                                            {
                                                g.DrawString((heventNum - S).ToString(), f, s, drawPoint[x].X - (7 - 0.5f), height - drawPoint[x].Y + 10, sf);
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    // With no START marker, event 0 is treated as the start and
                                    // numbering uses heventNum directly.
                                    if (E > 0)
                                    {
                                        if (i == 0)
                                        {
                                            g.DrawString("S", f, s, drawPoint[x].X - (2 - 0), height - drawPoint[x].Y + 10, sf);
                                        }
                                        else if (i == E)
                                        {
                                            g.DrawString("E", f, s, drawPoint[x].X - (7 - 0.5f), height - drawPoint[x].Y + 10, sf);
                                        }
                                        else if (i < E)
                                        {
                                            g.DrawString(heventNum.ToString(), f, s, drawPoint[x].X - (7 - 0.5f), height - drawPoint[x].Y + 10, sf);
                                        }
                                        else
                                        {
                                            g.DrawString("*", f, s, drawPoint[x].X - (7 - 0.5f), height - drawPoint[x].Y + 10, sf);
                                        }
                                    }
                                    else
                                    {
                                        if (i == 0)
                                        {
                                            g.DrawString("S", f, s, drawPoint[x].X - (2 - 0), height - drawPoint[x].Y + 10, sf);
                                        }
                                        else if (i == sor.sor.KeyEvents.sKeyEventTotalNum - 1)
                                        {
                                            g.DrawString("E", f, s, drawPoint[x].X - (7 - 0.5f), height - drawPoint[x].Y + 10, sf);
                                        }
                                        else
                                        {
                                            g.DrawString(heventNum.ToString(), f, s, drawPoint[x].X - (7 - 0.5f), height - drawPoint[x].Y + 10, sf);
                                        }
                                    }
                                }
                                // Counts every event that was drawn, so the displayed numbers
                                // follow table order, offset by S where a START marker exists.
                                heventNum++;
                            }
                        }
                    }
                }
            }
            // Leaves the shared list empty for the next call.
            mulitWaveList.Clear();

            return image;
        }

        private bool changeToDrawPoints(List<PointF> listDrawPointsAll, int width, int height,
            int xBegion, int yBegin, int xPointShow, int yPointShow)
        {
            // Returns false, and leaves drawPoint untouched, when there is nothing to convert.
            bool drawPointSuccess = false;
            if (listDrawPointsAll.Count > 0)
            {
                int PointNum = listDrawPointsAll.Count;
                PointF PointDraw = new PointF(0.0f, 0.0f);
                drawPoint.Clear();
                for (int i = 0; i < PointNum; ++i)
                {
                    // Maps sample coordinates to pixels. For example, with width 1001 and 500
                    // points shown, X = 250 maps to 250 * 1000 / 500 = 500. Y uses yPointShow as
                    // the full-height value.
                    PointDraw.X = (float)((listDrawPointsAll[i].X - xBegion) * (width - 1) / xPointShow);
                    PointDraw.Y = (float)((listDrawPointsAll[i].Y - yBegin) * (height - 1) / yPointShow);
                    drawPoint.Add(PointDraw);
                }
                // 在滑块移动因为缩放产生的坐标处理
                if (lineInfo.iCoordinateIndex < drawPoint.Count)
                {
                    lineInfo.CurrentX = drawPoint[lineInfo.iCoordinateIndex].X;
                    lineInfo.CurrentY = drawPoint[lineInfo.iCoordinateIndex].Y;
                }
                else
                {
                    lineInfo.CurrentX = drawPoint[drawPoint.Count - 1].X;
                    lineInfo.CurrentY = drawPoint[drawPoint.Count - 1].Y;
                }
                drawPointSuccess = true;
            }
            else
            {
                drawPointSuccess = false;
            }
            return drawPointSuccess;
        }
        #endregion

        #endregion

        #region 屏显操作
        #region 添加事件指针
        private void btnAddEvent_Click(object sender, EventArgs e)
        {
            //waveLength为全局变量，当操作波长时赋值为波长值，
            if (drawPoint.Count > 0)
            {
                if (z != null)
                {
                    // Sends the cursor's real X together with the current wavelength and index.
                    // This requires lineInfo.iCoordinateIndex to be a valid index into realPoint.
                    z((double)realPoint[lineInfo.iCoordinateIndex].X, waveLength, drawPoint.Count, lineInfo.iCoordinateIndex);
                }
            }
        }
        #endregion

        #region 创建空图
        public void CreateEmptyGraph()
        {
            picWave.Invalidate();
            pictureBox8.Invalidate();
        }
        #endregion

        #region 4个按钮
        /// <summary>
        /// The case labels must match the designer's control names exactly, including
        /// "btnVHZoomIN". A button whose name is not listed keeps its current image.
        /// </summary>
        private void btnRestore_MouseLeave(object sender, EventArgs e)
        {
            Button b = sender as Button;
            switch (b.Name)
            {
                case "btnRestore":
                    b.Image = Image.FromFile(strPath + @"Restore.png");
                    break;
                case "btnHZoomIn":
                    b.Image = Image.FromFile(strPath + @"HorizontalPlus.png");
                    break;
                case "btnHZoomOut":
                    b.Image = Image.FromFile(strPath + @"HorizontalMinus.png");
                    break;
                case "btnVZoomIn":
                    b.Image = Image.FromFile(strPath + @"VerticalPlus.png");
                    break;
                case "btnVZoomOut":
                    b.Image = Image.FromFile(strPath + @"VerticalMinus.png");
                    break;
                case "btnAddEvent":
                    b.Image = Image.FromFile(strPath + @"AddEvent.png");
                    break;
                case "btnVHZoomIN":
                    b.Image = Image.FromFile(strPath + @"AllVH.png");
                    break;
                case "btnVHZoomOut":
                    b.Image = Image.FromFile(strPath + @"AllVHM.png");
                    break;
                case "btnNextCure":
                    b.Image = Image.FromFile(strPath + @"NextCure.png");
                    break;
            }
        }

        /// <summary>
        /// Same name table as MouseLeave, choosing the "On" variant of each icon while hovered.
        /// </summary>
        private void btnRestore_MouseEnter(object sender, EventArgs e)
        {
            Button b = sender as Button;
            switch (b.Name)
            {
                case "btnRestore":
                    b.Image = Image.FromFile(strPath + @"RestoreOn.png");
                    break;
                case "btnHZoomIn":
                    b.Image = Image.FromFile(strPath + @"HorizontalPlusOn.png");
                    break;
                case "btnHZoomOut":
                    b.Image = Image.FromFile(strPath + @"HorizontalMinusOn.png");
                    break;
                case "btnVZoomIn":
                    b.Image = Image.FromFile(strPath + @"VerticalPlusOn.png");
                    break;
                case "btnVZoomOut":
                    b.Image = Image.FromFile(strPath + @"VerticalMinusOn.png");
                    break;
                case "btnAddEvent":
                    b.Image = Image.FromFile(strPath + @"AddEventOn.png");
                    break;
                case "btnVHZoomIN":
                    b.Image = Image.FromFile(strPath + @"AllVHOn.png");
                    break;
                case "btnVHZoomOut":
                    b.Image = Image.FromFile(strPath + @"AllVHMOn.png");
                    break;
                case "btnNextCure":
                    b.Image = Image.FromFile(strPath + @"NextCureOn.png");
                    break;
            }
        }
        #endregion

        #region 控制gengl菜单
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Toggles the checked state on each click.
            toolStripMenuItem1.Checked = toolStripMenuItem1.Checked ? false : true;
        }
        #endregion

        #region 自身样子的
        private void picWave_MouseLeave(object sender, EventArgs e)
        {
            pointInfoShow = false;
        }
        #endregion

        private void btnNextCure_Click(object sender, EventArgs e)
        {
            if (sorStruct != null)
            {
                if (sorStruct.isBeltarixFile)
                {
                    if (aa != null)
                    {
                        // Wraps back to the first curve after the last, so repeated clicks cycle
                        // through the traces.
                        beltarixCureIndex = beltarixCureIndex + 1 >= sorStruct.beltarixFileName.Count() ? 0 : beltarixCureIndex + 1;
                        aa(beltarixCureIndex);
                    }
                }
            }
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            canMove = true;
        }

        public event Action<string> OnConnectSorIndexChange
        {
            add { ab += value; }
            remove { ab -= value; }
        }
        private void picSorName_Click(object sender, EventArgs e)
        {
            if (sorNameList.Count > 0)
            {
                // The drop-down opens and closes from the same click. The mouse hook runs only
                // while it is open, so that a click outside the list can close it.
                if (doubleBufferPanel1.Visible)
                {
                    doubleBufferPanel1.Visible = false;
                    //屏蔽鼠标钩子
                    mouse.Stop();
                }
                else
                {
                    doubleBufferPanel1.Visible = true;
                    dgvIp.Focus();
                    //获取位置给鼠标钩子
                    tempP = base.PointToScreen(doubleBufferPanel1.Location);
                    //启动鼠标钩子
                    mouse.Start();
                    //根据数量
                    if (dgvIp.Rows.Count > 11)
                    {
                        // Near the end of the list, it scrolls to the last page and parks the
                        // thumb at the bottom of its track.
                        if (dgvIp.Rows.Count - dgvIp.CurrentCell.RowIndex < 11)
                        {
                            dgvIp.FirstDisplayedScrollingRowIndex = dgvIp.Rows.Count - 11;
                            picMid.Top = panel1.Height - picMid.Height - 1;
                        }
                        else if (dgvIp.CurrentCell.RowIndex < 11)
                        {
                            dgvIp.FirstDisplayedScrollingRowIndex = 0;
                            picMid.Top = 1;
                        }
                        else
                        {
                            // Otherwise the thumb goes back to the position saved on the last
                            // selection. The first visible row is worked out from that position.
                            picMid.Top = comboRowIndex;
                            // Row = (rows - visible rows) * thumb fraction. For example, 31 rows
                            // with 11 visible and the thumb halfway give row 10.
                            int index = (int)((dgvIp.Rows.Count - dgvIp.Height / dgvIp.RowTemplate.Height / 1.0) * (picMid.Top / (panel1.Height - picMid.Height - 1.0)));
                            if (index >= 0)
                            {
                                dgvIp.FirstDisplayedScrollingRowIndex = index + 1;
                            }
                            else
                            {
                                dgvIp.FirstDisplayedScrollingRowIndex = 0;
                            }
                        }
                    }


                }
            }
        }
        private void FormMain_OnSorListRemove(string obj)
        {
            // The removed file's row is deleted, so the paths and the grid rows stay aligned. The row
            // goes first: removing it changes the selection, which still reads the path list.
            int index = sorNameList.IndexOf(obj);
            if (index > -1)
            {
                dgvIp.Rows.RemoveAt(index);
                sorNameList.RemoveAt(index);
            }
        }

        #region lei
        private void FormMain_OnChangeDgvSelectedIndex(int obj)
        {
            // obj is a 1-based row number, so obj - 1 is used for both the grid and sorNameList.
            if (obj <= dgvIp.Rows.Count)
            {
                dgvIp.CurrentCell = dgvIp.Rows[obj - 1].Cells[0];
                sorName = sorNameList[obj - 1];
                picSorName.Invalidate();
                if (ab != null)
                {
                    ab(sorNameList[obj - 1]);
                }
            }
        }
        private void FormMain_OnSorListChange(string obj)
        {
            // sorNameList and the grid rows must stay in the same order, because a row index is
            // used to look up the full path.
            sorNameList.Add(obj);
            string name = System.IO.Path.GetFileName(obj);
            dgvIp.Rows.Add(new object[] { name });
        }
        private void dgvIp_SelectionChanged(object sender, EventArgs e)
        {
            if (sorNameList.Count > 0)
            {
                if (dgvIp.CurrentRow != null)
                {
                    int index = dgvIp.CurrentCell.RowIndex;
                    sorName = sorNameList[index];
                    if (index > -1)
                    {
                        if (ab != null)
                        {
                            ab(sorNameList[index]);
                        }
                        doubleBufferPanel1.Visible = false;
                        // Remembers where the thumb was so reopening the drop-down restores the
                        // same scroll position.
                        comboRowIndex = picMid.Top;
                    }
                }
            }
            picSorName.Invalidate();
        }
        #endregion

        #region 文件选择
        private void picSorName_Paint(object sender, PaintEventArgs e)
        {
            if (sorNameList.Count > 0)
            {
                if (dgvIp.CurrentRow != null)
                {
                    Graphics g = e.Graphics;
                    StringFormat sf = new StringFormat();
                    PictureBox p = (PictureBox)sender;

                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    using (Font font = new Font("Arial Unicode MS", 12, FontStyle.Regular, GraphicsUnit.Pixel))
                    {
                        using (SolidBrush s = new SolidBrush(Color.FromArgb(240, 179, 20)))
                        {
                            // Shortens the name to fit 130 px before centring it. The centring
                            // rectangle is 20 px narrower than the box.
                            string name = PublicFunction.DealString(g, font, 130, dgvIp.CurrentCell.Value.ToString());
                            e.Graphics.DrawString(name, font, s, new Rectangle(0, 0, p.Width - 20, p.Height), sf);
                        }
                    }
                }
            }
            else
            {
                PictureBox p = (PictureBox)sender;
                using (Font font = new Font("Arial Unicode MS", 12, FontStyle.Regular, GraphicsUnit.Pixel))
                {
                    using (SolidBrush s = new SolidBrush(Color.FromArgb(0, 35, 78)))
                    {
                        e.Graphics.DrawString("", font, s, new Rectangle(0, 0, p.Width, p.Height));
                    }
                }
            }


        }
        #endregion

        #region dataGridView相关操作
        public void InitDgv()
        {
            // Clears both lists together so row indexes and stored paths stay aligned.
            sorNameList.Clear();
            dgvIp.Rows.Clear();
            picSorName.Invalidate();
        }

        private void dgvIp_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (sorNameList.Count > 0)
            {
                doubleBufferPanel1.Visible = false;
            }
        }


        private void picUp_Click(object sender, EventArgs e)
        {
            //屏幕最多可存下11个文件名条目
            if (dgvIp.FirstDisplayedScrollingRowIndex > 0)
            {
                dgvIp.FirstDisplayedScrollingRowIndex -= 1;
                // Thumb top = first visible row / (rows - visible rows) * track length. For
                // example, with 21 rows, 11 visible and row 5 first, the thumb sits halfway down.
                picMid.Top = (int)((dgvIp.FirstDisplayedScrollingRowIndex) / (dgvIp.Rows.Count - dgvIp.Height / dgvIp.RowTemplate.Height / 1.0) * (panel1.Height - picMid.Height - 1.0));
            }

        }
        private void picDown_Click(object sender, EventArgs e)
        {
            // Scrolls down only while more rows lie below the visible page.
            if (dgvIp.Rows.Count - dgvIp.FirstDisplayedScrollingRowIndex > dgvIp.Height / dgvIp.RowTemplate.Height)
            {
                dgvIp.FirstDisplayedScrollingRowIndex += 1;
                double num = dgvIp.FirstDisplayedScrollingRowIndex / (dgvIp.Rows.Count - dgvIp.Height / dgvIp.RowTemplate.Height / 1.0);
                picMid.Top = (int)(num * (panel1.Height - picMid.Height - 1.0));//目标位置如果取整涉及到移动多少距离就差不多了，这样就可以减少向下移动时的误差
            }
        }
        private void picMid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                sor_VerDrag = true;
                sor_VerDragYPos = e.Y;
            }
        }

        private void picMid_MouseMove(object sender, MouseEventArgs e)
        {
            if (sor_VerDrag)
            {
                int mtop = e.Y - sor_VerDragYPos;
                // The thumb is kept between 1 and panel1.Height - picMid.Height - 1, the same
                // track bounds the position formulas use.
                if (picMid.Top + mtop < 1)
                    picMid.Top = 1;
                else if (picMid.Top + mtop > panel1.Height - picMid.Height - 1)
                    picMid.Top = panel1.Height - picMid.Height - 1;
                else if (picMid.Top + mtop >= 1 && picMid.Top + mtop <= panel1.Height - picMid.Height - 1)
                {
                    picMid.Top = picMid.Top + mtop;
                }
                // Inverse of the thumb formula: the thumb fraction times the number of hidden rows
                // gives the first visible row.
                int index = (int)((dgvIp.Rows.Count - dgvIp.Height / dgvIp.RowTemplate.Height / 1.0) * (picMid.Top / (panel1.Height - picMid.Height - 1.0)));
                if (dgvIp.Rows.Count > 0)
                {
                    if (index >= 0)
                    {
                        dgvIp.FirstDisplayedScrollingRowIndex = index;
                    }
                }
            }
        }

        private void picMid_MouseUp(object sender, MouseEventArgs e)
        {
            sor_VerDrag = false;
        }

        private void picSorName_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the name box also hides its drop-down, so the list is not left open on its
            // own.
            if (!picSorName.Visible)
            {
                doubleBufferPanel1.Visible = false;
            }
        }


        private void mouse_OnMouseActivity(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (doubleBufferPanel1.Visible)
                {
                    //控件的范围
                    int maxX = tempP.X + doubleBufferPanel1.Width;
                    int maxY = tempP.Y + doubleBufferPanel1.Height;
                    // The hit test includes the edges. A left click anywhere outside the panel's
                    // screen rectangle closes the list.
                    if (e.X >= tempP.X && e.X <= maxX && e.Y >= tempP.Y && e.Y <= maxY)
                    {
                        //控制窗体里      
                    }
                    else
                    {
                        //点击其他地方，关闭窗体
                        doubleBufferPanel1.Visible = false;
                    }
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 波形屏幕设置确定后：光标文字、显示区起止距离和标记信息按新的单位重写，波形按新的网格和光标设置重画
        /// </summary>
        private void FormMain_SendUnit()
        {
            if (sorStruct != null)
            {
                SetCursor(lineInfo.iCoordinateIndex);
                SetLabelValue();
                CalculateMarkInfo();
            }
            picWave.Invalidate();
            pictureBox8.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                FormMain.SendUnit -= FormMain_SendUnit;
                FormMain.OnSorListChange -= FormMain_OnSorListChange;
                FormMain.OnChangeDgvSelectedIndex -= FormMain_OnChangeDgvSelectedIndex;
                FormMain.OnSorListRemove -= FormMain_OnSorListRemove;
                mouse.Stop();
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
