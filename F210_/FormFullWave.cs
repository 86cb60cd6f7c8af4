using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ZedGraph;

namespace F210_
{
    /// <summary>
    /// 全波形窗格：整条迹线的缩略图
    /// </summary>
    public class FormFullWave : DockContent
    {
        public delegate void SendSplitDisOrNoHandler();
        /// <summary>
        /// 关闭全波形窗格
        /// </summary>
        public event SendSplitDisOrNoHandler SendSplitDisOrNo;

        private DoubleBufferPanel panelWave;
        private List<PointPairList> lists = new List<PointPairList>();

        public FormFullWave()
        {
            panelWave = new DoubleBufferPanel();
            panelWave.Dock = DockStyle.Fill;
            panelWave.Paint += new PaintEventHandler(panelWave_Paint);
            panelWave.SizeChanged += new EventHandler(panelWave_SizeChanged);
            Controls.Add(panelWave);
            Text = "Full Waveform";
            Name = "FormFullWave";
            CloseButtonVisible = false;
            FormClosing += new FormClosingEventHandler(FormFullWave_FormClosing);
        }

        public void CreateGraph(PointPairList list)
        {
            lists = new List<PointPairList> { list };
            // Drawing happens in panelWave_Paint; this only queues a repaint.
            panelWave.Invalidate();
        }

        /// <summary>
        /// 双向分析的两条曲线
        /// </summary>
        public void CreateGraph(PointPairList[] list)
        {
            // Null curves are dropped, so a pair with one missing side draws a single curve.
            lists = list.Where(l => l != null).ToList();
            panelWave.Invalidate();
        }

        public void CloseGraph()
        {
            lists.Clear();
            panelWave.Invalidate();
        }

        private void panelWave_SizeChanged(object sender, EventArgs e)
        {
            panelWave.Invalidate();
        }

        private void panelWave_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int width = panelWave.Width;
            int height = panelWave.Height;
            g.Clear(SetConfig.Instance.ColorConfig.PanelBackGround);
            // A panel this small has no room to draw. The check also keeps height - 1 and width -
            // 1 from being 0 in the scaling below.
            if (width < 2 || height < 2)
            {
                return;
            }
            using (Pen grid = new Pen(Color.FromArgb(100, SetConfig.Instance.ColorConfig.PanelGridColor), 1))
            {
                grid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                // The grid has 10 columns and 8 rows.
                for (int i = 1; i < 10; i++)
                {
                    g.DrawLine(grid, width * i / 10f, 0, width * i / 10f, height);
                }
                for (int i = 1; i < 8; i++)
                {
                    g.DrawLine(grid, 0, height * i / 8f, width, height * i / 8f);
                }
            }
            // DrawLines needs at least two points.
            if (lists.Count == 0 || lists[0].Count < 2)
            {
                return;
            }
            // The same scale as the wave pane: the level axis runs from 0 to the highest level + 5 dB,
            // at most 60 dB.
            double xMax = lists.Max(l => l.Count);
            // For example, a highest level of 30 dB gives an axis of 0 to 35 dB; 58 dB gives 60.
            double yMax = Math.Min(60, lists.Max(l => l.Count > 0 ? l.Max(p => p.Y) : 0) + 5);
            Color[] colors = { SetConfig.Instance.ColorConfig.WaveOne, SetConfig.Instance.ColorConfig.WaveTwo };
            for (int k = 0; k < lists.Count; k++)
            {
                List<PointF> points = new List<PointF>();
                for (int i = 0; i < lists[k].Count; i++)
                {
                    // Screen y grows downward, so the level is flipped. With height 101 and yMax
                    // 50, a level of 25 lands at y 50.
                    points.Add(new PointF((float)(i * (width - 1) / xMax), (float)(height - 1 - lists[k][i].Y * (height - 1) / yMax)));
                }
                // The colours cycle, so a third curve would reuse the first colour.
                using (Pen pen = new Pen(colors[k % colors.Length], 1))
                {
                    g.DrawLines(pen, PublicFunction.GetPointData(points, width).ToArray());
                }
            }
        }

        private void FormFullWave_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Closing by the user only asks the owner to hide the pane through
                // SendSplitDisOrNo. Other close reasons go through.
                e.Cancel = true;
                if (SendSplitDisOrNo != null)
                {
                    SendSplitDisOrNo();
                }
            }
        }
    }
}
