using System;
using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// 鼠标钩子。Mono 下没有全局鼠标钩子：这里用本程序的消息过滤器代替，
    /// 只报告本程序窗口内的鼠标按下（屏幕坐标），frmWavePaint 用它关闭下拉列表。
    /// </summary>
    public class MouseHook : IMessageFilter
    {
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_RBUTTONDOWN = 0x204;
        private bool started = false;

        public event MouseEventHandler OnMouseActivity;

        public void Start()
        {
            // The flag keeps the filter from being added twice, which would report each click
            // twice.
            if (!started)
            {
                Application.AddMessageFilter(this);
                started = true;
            }
        }

        public void Stop()
        {
            if (started)
            {
                Application.RemoveMessageFilter(this);
                started = false;
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN) && OnMouseActivity != null)
            {
                // The current cursor position is used rather than the message coordinates, so the
                // point is in screen coordinates.
                System.Drawing.Point p = Control.MousePosition;
                MouseButtons button = m.Msg == WM_LBUTTONDOWN ? MouseButtons.Left : MouseButtons.Right;
                OnMouseActivity(this, new MouseEventArgs(button, 1, p.X, p.Y, 0));
            }
            // Returning false lets the click still reach its control; the filter only observes.
            return false;
        }
    }
}
