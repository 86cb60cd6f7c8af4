using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using F210_.Properties;
using ZedGraph;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using O2S.Components.PDFRender4NET;
using NPOI.XWPF.UserModel;
namespace F210_
{
    public unsafe partial class frmWavePaint : DockContent
    {
        private void DrawMark(float x, float y)
        {
            float value;
            //鼠标在绘图区域弹起
            if (btn2or4 != Btn2or4.none && sorStruct.markTexts[0] == null)
            {
                //第一点
                sorStruct.markTexts[0] = new TextObj("①", x, y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center) { FontSpec = { FontColor = SetConfig.Instance.ColorConfig.EventMark } };

                // Tag holds the curve index of the marker. The marker is then snapped onto the
                // curve point at that index, not onto the clicked x,y.
                sorStruct.markTexts[0].Tag = iMark1 = lineInfo.iCoordinateIndex;


                value = drawPoint[iMark1].X;
                pf1.X = value;
                sorStruct.markTexts[0].Location.X = value;

                value = drawPoint[iMark1].Y;
                pf1.Y = value;
                sorStruct.markTexts[0].Location.Y = value;

                bshow1 = true;
            }
            else if (btn2or4 != Btn2or4.none && sorStruct.markTexts[1] == null)
            {
                //第二点
                if (x < (int)sorStruct.markTexts[0].Location.X)
                {
                    x = (int)sorStruct.markTexts[0].Location.X;
                    iMark2 = iMark1;
                }
                else
                {
                    iMark2 = lineInfo.iCoordinateIndex;
                }
                sorStruct.markTexts[1] = new TextObj("②", x, y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center) { FontSpec = { FontColor = SetConfig.Instance.ColorConfig.EventMark } };

                sorStruct.markTexts[1].Tag = iMark2;

                // In two-point mode, placing the second marker ends placement. Only the first two
                // marker buttons are enabled.
                if (btn2or4 == Btn2or4.btn2Dian)
                {
                    btn2or4 = Btn2or4.none;
                    btn2dian.Enabled = false;
                    btn1.Enabled = true;
                    btn2.Enabled = true;
                }

                value = drawPoint[iMark2].X;
                pf2.X = value;
                sorStruct.markTexts[1].Location.X = value;

                value = drawPoint[iMark2].Y;
                pf2.Y = value;
                sorStruct.markTexts[1].Location.Y = value;

                bshow2 = true;
            }
            else if (btn2or4 == Btn2or4.btn4Dian && sorStruct.markTexts[2] == null)
            {
                //第三点
                if (x < (int)sorStruct.markTexts[1].Location.X)
                {
                    x = (int)sorStruct.markTexts[1].Location.X;
                    iMark3 = iMark2;
                }
                else
                {
                    iMark3 = lineInfo.iCoordinateIndex;
                }
                sorStruct.markTexts[2] = new TextObj("③", x, y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center) { FontSpec = { FontColor = SetConfig.Instance.ColorConfig.EventMark } };

                sorStruct.markTexts[2].Tag = iMark3;

                value = drawPoint[iMark3].X;
                pf3.X = value;
                sorStruct.markTexts[2].Location.X = value;

                value = drawPoint[iMark3].Y;
                pf3.Y = value;
                sorStruct.markTexts[2].Location.Y = value;

                bshow3 = true;
            }
            else if (btn2or4 == Btn2or4.btn4Dian && sorStruct.markTexts[3] == null)
            {
                //第四点
                if (x < (int)sorStruct.markTexts[2].Location.X)
                {
                    x = (int)sorStruct.markTexts[2].Location.X;
                    iMark4 = iMark3;
                }
                else
                {
                    iMark4 = lineInfo.iCoordinateIndex;
                }
                sorStruct.markTexts[3] = new TextObj("④", x, y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center) { FontSpec = { FontColor = SetConfig.Instance.ColorConfig.EventMark } };

                sorStruct.markTexts[3].Tag = iMark4;

                // After the fourth marker, placement ends and all four marker selection buttons
                // become usable.
                btn2or4 = Btn2or4.none;
                btn2dian.Enabled = false;
                btn4dian.Enabled = false;
                btn1.Enabled = true;
                btn2.Enabled = true;
                btnY2.Enabled = true;
                btn3.Enabled = true;
                value = drawPoint[iMark4].X;
                pf4.X = value;
                sorStruct.markTexts[3].Location.X = value;

                value = drawPoint[iMark4].Y;
                pf4.Y = value;
                sorStruct.markTexts[3].Location.Y = value;

                bshow4 = true;
            }
        }

        private void picWave_SizeChanged(object sender, EventArgs e)
        {
            picWave.Invalidate();
        }

        //vPannel垂直滚动条
        private void vScroll_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_VerDrag = true;
                m_VerDragYPos = e.Y;
            }
        }

        private void vScroll_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_VerDrag)
            {
                int moveYPos = e.Y - m_VerDragYPos;
                // The thumb is kept inside the panel with a one-pixel margin at each end. The
                // upper clamp target is height - thumb - 1, and the mapping in the next step uses
                // the same bound.
                if (vScroll.Top + moveYPos < 1)
                {
                    vScroll.Top = 1;
                }
                else if (vScroll.Top + moveYPos > vPanel.Height - vScroll.Height)
                {
                    vScroll.Top = vPanel.Height - vScroll.Height - 1;
                }
                else if (vScroll.Top + moveYPos >= 1 && vScroll.Top + moveYPos <= vPanel.Height - vScroll.Height - 1)
                {
                    vScroll.Top += moveYPos;
                }
                // Maps the thumb position to the first visible Y value. The top of the track is
                // the highest data, so the offset is measured from the bottom limit (height -
                // thumb - 1) minus Top. For example, with total 1000, shown 250, and a free track
                // of 300 px, Top 1 gives YBegin ≈ 747.5 and Top 301 gives 0.
                lineInfo.YBegin = (lineInfo.YPointTotal - lineInfo.YPointShow) / (vPanel.Height - vScroll.Height - 1) * (vPanel.Height - vScroll.Height - 1 - vScroll.Top);
                picWave.Invalidate();
                pictureBox8.Invalidate();
            }
        }

        private void vScroll_MouseUp(object sender, MouseEventArgs e)
        {
            m_VerDrag = false;
        }

        //hPannel水平滚动条
        private void hScroll_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                v_VerDrag = true;
                v_VerDragYPos = e.X;
            }
        }

        private void hScroll_MouseMove(object sender, MouseEventArgs e)
        {
            if (v_VerDrag)
            {
                int moveYPos = e.X - v_VerDragYPos;
                if (hScroll.Left + moveYPos < 1)
                {
                    hScroll.Left = 1;
                }
                else if (hScroll.Left + moveYPos > hPanel.Width - hScroll.Width - 1)
                {
                    hScroll.Left = hPanel.Width - hScroll.Width - 1;
                }
                else if (hScroll.Left + moveYPos >= 1 && hScroll.Left + moveYPos <= hPanel.Width - hScroll.Width - 1)
                {
                    hScroll.Left += moveYPos;
                }
                // The horizontal thumb maps the other way round: Left 1 is the start of the trace.
                // For example, with total 8000, shown 1000, a free track of 700 px, and Left 350,
                // XBegin is 3500.
                lineInfo.XBegin = hScroll.Left * (lineInfo.XPointTotal - lineInfo.XPointShow) / (hPanel.Width - hScroll.Width - 1);
                SetLabelValue();
                picWave.Invalidate();
            }
        }

        private void hScroll_MouseUp(object sender, MouseEventArgs e)
        {
            v_VerDrag = false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Refresh paints at once rather than queueing an invalidate, so the trace is redrawn
            // on every tick.
            picWave.Refresh();
        }

        //横向放大
        private void btnHZoomIn_Click(object sender, EventArgs e)
        {
            if (lineInfo.XTimes < 7)
            {
                if (realPoint.Count > 0)
                {
                    // This uses the current XTimes before incrementing, so the window halves on
                    // each step. XTimes starts above 0 and tops out at 7. For example, with 8000
                    // points and XTimes 1, 4000 points are shown and XTimes becomes 2.
                    lineInfo.XPointShow = (float)(lineInfo.XPointTotal / Math.Pow(2, lineInfo.XTimes));
                    lineInfo.XTimes++;
                    // Re-centres the new window on the cursor index and moves the thumb to match,
                    // so zooming keeps the cursor in view.
                    GetXBegin();

                    SetLabelValue();
                    picWave.Invalidate();
                }
            }
        }
        //横向缩小
        private void btnHZoomOut_Click(object sender, EventArgs e)
        {
            if (lineInfo.XTimes > 1)
            {
                if (realPoint.Count > 0)
                {
                    // Doubling undoes exactly one zoom-in step. This holds only if XPointShow was
                    // last set by the zoom-in formula.
                    lineInfo.XPointShow = (float)(lineInfo.XPointShow * 2);
                    lineInfo.XTimes--;
                    GetXBegin();

                    SetLabelValue();
                    picWave.Invalidate();
                }
            }
        }
        //纵向放大
        private void btnVZoomIn_Click(object sender, EventArgs e)
        {
            if (lineInfo.YTimes < 7)
            {
                if (realPoint.Count > 0)
                {
                    lineInfo.YPointShow = (float)(lineInfo.YPointTotal / Math.Pow(2, lineInfo.YTimes));
                    lineInfo.YTimes++;
                    GetYBegin();

                    SetLabelValue();
                    picWave.Invalidate();
                    pictureBox8.Invalidate();
                }
            }
        }
        //纵向缩小
        private void btnVZoomOut_Click(object sender, EventArgs e)
        {
            if (lineInfo.YTimes > 1)
            {
                if (realPoint.Count > 0)
                {
                    lineInfo.YPointShow = (float)(lineInfo.YPointShow * 2);
                    lineInfo.YTimes--;
                    GetYBegin();

                    SetLabelValue();
                    picWave.Invalidate();
                    pictureBox8.Invalidate();
                }
            }
        }
        /// <summary>
        /// Centres the visible X window on the cursor index, clamped so it never starts before 0 or
        /// runs past XPointTotal. For example, with 1000 shown and the cursor at 300, XBegin is 0.
        /// With the cursor at 7800 out of 8000, XBegin is 7000.
        /// </summary>
        private void GetXBegin()
        {
            double XPointShow = lineInfo.XPointShow;
            double value = XPointShow / 2;
            double m, n;
            m = value;
            n = value;
            if (lineInfo.iCoordinateIndex - m <= 0)
            {
                lineInfo.XBegin = 0;
            }
            else
            {
                if (lineInfo.iCoordinateIndex + n > lineInfo.XPointTotal)
                {
                    lineInfo.XBegin = lineInfo.XPointTotal - lineInfo.XPointShow;
                }
                else
                {
                    lineInfo.XBegin = lineInfo.iCoordinateIndex - m;
                }
            }

            // When the whole trace is shown, the divisor would be zero. In that case the thumb is
            // left where it is.
            if ((lineInfo.XPointTotal - lineInfo.XPointShow) != 0)
            {
                hScroll.Left = (int)((hPanel.Width - hScroll.Width - 1) * lineInfo.XBegin / (lineInfo.XPointTotal - lineInfo.XPointShow));
            }
        }
        /// <summary>
        /// Same centring as GetXBegin, but on the Y value of the curve at the cursor index. It
        /// reads realPoint at that index, so the index must lie within realPoint.
        /// </summary>
        private void GetYBegin()
        {
            double YPointShow = lineInfo.YPointShow;
            double value = YPointShow / 2;
            double m, n;
            m = value;
            n = value;
            if (realPoint[lineInfo.iCoordinateIndex].Y - n <= 0)
            {
                lineInfo.YBegin = 0;
            }
            else
            {
                if (realPoint[lineInfo.iCoordinateIndex].Y + m > lineInfo.YPointTotal)
                {
                    lineInfo.YBegin = lineInfo.YPointTotal - lineInfo.YPointShow;
                }
                else
                {
                    lineInfo.YBegin = realPoint[lineInfo.iCoordinateIndex].Y - n;
                }
            }

            if ((lineInfo.YPointTotal - lineInfo.YPointShow) != 0)
            {
                // Inverted mapping: YBegin 0 puts the thumb at the bottom of its track.
                vScroll.Top = vPanel.Height - vScroll.Height - 1 - (int)((vPanel.Height - vScroll.Height - 1) * lineInfo.YBegin / (lineInfo.YPointTotal - lineInfo.YPointShow));
            }
        }
        //图表内容逐渐上移
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            // The step buttons move the thumb 3 px and clamp it to the same 1 … height - thumb - 1
            // range as dragging. They then recompute YBegin with the same formula.
            if (vScroll.Top - 3 < 1)
            {
                vScroll.Top = 1;
            }
            else if (vScroll.Top - 3 > vPanel.Height - vScroll.Height - 1)
            {
                vScroll.Top = vPanel.Height - vScroll.Height - 1;
            }
            else
            {
                vScroll.Top -= 3;
            }
            lineInfo.YBegin = (lineInfo.YPointTotal - lineInfo.YPointShow) / (vPanel.Height - vScroll.Height - 1) * (vPanel.Height - vScroll.Height - 1 - vScroll.Top);
            picWave.Invalidate();
            pictureBox8.Invalidate();
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            if (vScroll.Top + 3 < 1)
            {
                vScroll.Top = 1;
            }
            else if (vScroll.Top + 3 > vPanel.Height - vScroll.Height - 1)
            {
                vScroll.Top = vPanel.Height - vScroll.Height - 1;
            }
            else
            {
                vScroll.Top += 3;
            }
            lineInfo.YBegin = (lineInfo.YPointTotal - lineInfo.YPointShow) / (vPanel.Height - vScroll.Height - 1) * (vPanel.Height - vScroll.Height - 1 - vScroll.Top);
            picWave.Invalidate();
            pictureBox8.Invalidate();
        }

        private void pictureBox5_Click(object sender, EventArgs e)
        {
            if (hScroll.Left - 3 < 1)
            {
                hScroll.Left = 1;
            }
            else if (hScroll.Left - 3 > hPanel.Width - hScroll.Width - 1)
            {
                hScroll.Left = hPanel.Width - hScroll.Width - 1;
            }
            else
            {
                hScroll.Left -= 3;
            }
            lineInfo.XBegin = hScroll.Left * (lineInfo.XPointTotal - lineInfo.XPointShow) / (hPanel.Width - hScroll.Width - 1);
            SetLabelValue();
            picWave.Invalidate();
        }

        private void pictureBox6_Click(object sender, EventArgs e)
        {
            if (hScroll.Left + 3 < 1)
            {
                hScroll.Left = 1;
            }
            else if (hScroll.Left + 3 > hPanel.Width - hScroll.Width - 1)
            {
                hScroll.Left = hPanel.Width - hScroll.Width - 1;
            }
            else
            {
                hScroll.Left += 3;
            }
            lineInfo.XBegin = hScroll.Left * (lineInfo.XPointTotal - lineInfo.XPointShow) / (hPanel.Width - hScroll.Width - 1);
            SetLabelValue();
            picWave.Invalidate();
        }

        /// <summary>
        /// Zooms both axes one step each. Each axis is skipped on its own once it reaches its
        /// limit, so one axis can keep zooming after the other has stopped.
        /// </summary>
        private void btnVHZoomIN_Click(object sender, EventArgs e)
        {
            if (lineInfo.XTimes < 7)
            {
                if (realPoint.Count > 0)
                {
                    lineInfo.XPointShow = (float)(lineInfo.XPointTotal / Math.Pow(2, lineInfo.XTimes));
                    lineInfo.XTimes++;
                    GetXBegin();
                }
            }

            if (lineInfo.YTimes < 7)
            {
                if (realPoint.Count > 0)
                {
                    lineInfo.YPointShow = (float)(lineInfo.YPointTotal / Math.Pow(2, lineInfo.YTimes));
                    lineInfo.YTimes++;
                    GetYBegin();
                }
            }

            SetLabelValue();
            picWave.Invalidate();
            pictureBox8.Invalidate();
        }

        private void btnVHZoomOut_Click(object sender, EventArgs e)
        {
            if (lineInfo.XTimes > 1)
            {
                if (realPoint.Count > 0)
                {
                    lineInfo.XPointShow = (float)(lineInfo.XPointShow * 2);
                    lineInfo.XTimes--;
                    GetXBegin();
                }
            }
            if (lineInfo.YTimes > 1)
            {
                if (realPoint.Count > 0)
                {
                    lineInfo.YPointShow = (float)(lineInfo.YPointShow * 2);
                    lineInfo.YTimes--;
                    GetYBegin();
                }
            }

            SetLabelValue();
            picWave.Invalidate();
            pictureBox8.Invalidate();
        }

        private void pictureBox8_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (StringFormat sf2 = new StringFormat())
            {
                using (Font f = new Font("Arial", 12f, GraphicsUnit.Pixel))
                {
                    using (Pen p = new Pen(Color.Black, 1f))
                    {
                        using (SolidBrush sb = new SolidBrush(Color.Black))
                        {
                            sf2.Alignment = StringAlignment.Near;

                            // The scale panel is split into eighths. The seven inner gridlines get
                            // labels, top to bottom, from YBegin + 7/8 of the shown range down to
                            // YBegin + 1/8.
                            double value = lineInfo.YPointShow / 8;
                            double[] labelNums = new double[7];
                            for (int i = 6; i >= 0; i--)
                            {
                                labelNums[i] = lineInfo.YBegin + value * (7 - i);
                            }
                            SizeF sfy = g.MeasureString("10.00", f);
                            int width = pictureBox8.Width;
                            int height = pictureBox8.Height;
                            float flow = 0;
                            float y = flow;
                            flow = (float)(height / 8.0);
                            y = flow;
                            int num = 0;
                            // The loop stops half a step before the bottom edge, so it draws at
                            // most seven labels and never indexes past labelNums[6].
                            while (y < height - flow / 2)
                            {
                                g.DrawString(labelNums[num].ToString("f2"), f, sb, 3, y - sfy.Height / 2, sf2);
                                y += flow;
                                num++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the view to its initial state and parks both thumbs at their starting position of
        /// 1.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            RestoreLineInfo();
            vScroll.Top = 1;
            hScroll.Left = 1;
            SetLabelValue();
            picWave.Invalidate();
        }

        /// <summary>
        /// Clicking the already active mode does nothing. Switching modes only changes the state
        /// and the icons; markers already placed are left as they are.
        /// </summary>
        private void btn2dian_Click(object sender, EventArgs e)
        {
            if (btn2or4 != Btn2or4.btn2Dian)
            {
                isTwoPoints = true;
                btn2or4 = Btn2or4.btn2Dian;
                btn2dian.Image = Resources.Two1;
                btn4dian.Image = Resources.Four2;
            }
        }

        private void btn4dian_Click(object sender, EventArgs e)
        {
            if (btn2or4 != Btn2or4.btn4Dian)
            {
                isTwoPoints = false;
                btn2or4 = Btn2or4.btn4Dian;
                btn4dian.Image = Resources.Four1;
                btn2dian.Image = Resources.Two2;
            }
        }

        /// <summary>
        /// Toggles marker 1's highlight and clears the others. At most one marker is highlighted at
        /// a time, and the unselected ones go back to red.
        /// </summary>
        private void btn1_Click(object sender, EventArgs e)
        {
            if (bMark1Clicked)
            {
                bMark1Clicked = false;
                cMarkShowColor1 = Color.FromArgb(255, 0, 0);
                btn1.Image = Resources.Mark12;
            }
            else
            {
                bMark1Clicked = true;
                cMarkShowColor1 = Color.DeepSkyBlue;
                btn1.Image = Resources.Mark11;
            }
            //该Mark被选择，其他Mark都颜色变灰
            bMark2Clicked = false;
            bMark3Clicked = false;
            bMark4Clicked = false;
            cMarkShowColor2 = Color.FromArgb(255, 0, 0);
            cMarkShowColor3 = Color.FromArgb(255, 0, 0);
            cMarkShowColor4 = Color.FromArgb(255, 0, 0);
            btn2.Image = Resources.Mark22;
            btnY2.Image = Resources.Mark32;
            btn3.Image = Resources.Mark42;

            picWave.Invalidate();
        }

        /// <summary>
        /// Same exclusive toggle for marker 2.
        /// </summary>
        private void btn2_Click(object sender, EventArgs e)
        {
            if (bMark2Clicked)
            {
                bMark2Clicked = false;
                cMarkShowColor2 = Color.FromArgb(255, 0, 0);
                btn2.Image = Resources.Mark22;
            }
            else
            {
                bMark2Clicked = true;
                cMarkShowColor2 = Color.DeepSkyBlue;
                btn2.Image = Resources.Mark21;
            }
            //该Mark被选择，其他Mark都颜色变灰
            bMark1Clicked = false;
            bMark3Clicked = false;
            bMark4Clicked = false;
            cMarkShowColor1 = Color.FromArgb(255, 0, 0);
            cMarkShowColor3 = Color.FromArgb(255, 0, 0);
            cMarkShowColor4 = Color.FromArgb(255, 0, 0);
            btn1.Image = Resources.Mark12;
            btnY2.Image = Resources.Mark32;
            btn3.Image = Resources.Mark42;

            picWave.Invalidate();
        }

        /// <summary>
        /// Same exclusive toggle for the third marker, whose button is btnY2.
        /// </summary>
        private void btnY2_Click(object sender, EventArgs e)
        {
            if (bMark3Clicked)
            {
                bMark3Clicked = false;
                cMarkShowColor3 = Color.FromArgb(255, 0, 0);
                btnY2.Image = Resources.Mark32;
            }
            else
            {
                bMark3Clicked = true;
                cMarkShowColor3 = Color.DeepSkyBlue;
                btnY2.Image = Resources.Mark31;
            }
            //该Mark被选择，其他Mark都颜色变灰
            bMark1Clicked = false;
            bMark2Clicked = false;
            bMark4Clicked = false;
            cMarkShowColor1 = Color.FromArgb(255, 0, 0);
            cMarkShowColor2 = Color.FromArgb(255, 0, 0);
            cMarkShowColor4 = Color.FromArgb(255, 0, 0);
            btn1.Image = Resources.Mark12;
            btn2.Image = Resources.Mark22;
            btn3.Image = Resources.Mark42;

            picWave.Invalidate();
        }

        /// <summary>
        /// Same exclusive toggle for the fourth marker, whose button is btn3.
        /// </summary>
        private void btn3_Click(object sender, EventArgs e)
        {
            if (bMark4Clicked)
            {
                bMark4Clicked = false;
                cMarkShowColor4 = Color.FromArgb(255, 0, 0);
                btn3.Image = Resources.Mark42;
            }
            else
            {
                bMark4Clicked = true;
                cMarkShowColor4 = Color.DeepSkyBlue;
                btn3.Image = Resources.Mark41;
            }
            //该Mark被选择，其他Mark都颜色变灰
            bMark1Clicked = false;
            bMark2Clicked = false;
            bMark3Clicked = false;
            cMarkShowColor1 = Color.FromArgb(255, 0, 0);
            cMarkShowColor2 = Color.FromArgb(255, 0, 0);
            cMarkShowColor3 = Color.FromArgb(255, 0, 0);
            btn1.Image = Resources.Mark12;
            btn2.Image = Resources.Mark22;
            btnY2.Image = Resources.Mark32;

            picWave.Invalidate();
        }
    }
}
