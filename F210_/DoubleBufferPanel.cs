using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// 双缓冲的 Panel，重绘时不闪烁
    /// </summary>
    public class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel()
        {
            // Painting everything in WM_PAINT into an off-screen buffer skips the separate
            // background erase that causes the flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }
    }
}
