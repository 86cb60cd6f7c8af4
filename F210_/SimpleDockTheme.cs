using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace F210_
{
    /// <summary>
    /// DockPanel 的主题。DockPanelSuite 3.1.1 自身不带可用的主题（DockPanel.Theme 必须设置），
    /// 这里只给出本程序用到的部分：每个 DockPanel 只停靠一个窗体（Document），
    /// 窗格上方画一条显示窗体标题的标签栏；不支持拖动停靠。
    /// </summary>
    public class SimpleDockTheme : ThemeBase
    {
        public SimpleDockTheme()
        {
            // Every factory slot is filled here, before any DockPanel is given this theme.
            Extender.DockPaneStripFactory = new StripFactory();
            Extender.DockPaneCaptionFactory = new CaptionFactory();
            Extender.AutoHideStripFactory = new AutoHideStripFactory();
            Extender.AutoHideWindowFactory = new AutoHideWindowFactory();
            Extender.DockWindowFactory = new DockWindowFactory();
            Extender.DockPaneSplitterControlFactory = new PaneSplitterFactory();
            Extender.WindowSplitterControlFactory = new WindowSplitterFactory();
            // Only used while the user drags a window to dock it, which the program does not allow.
            Extender.DockOutlineFactory = new DragFactory();
            Extender.DockIndicatorFactory = new DragFactory();
            Extender.PaneIndicatorFactory = new DragFactory();
            Extender.PanelIndicatorFactory = new DragFactory();
        }

        /// <summary>
        /// One factory serves the four drag-time parts. The outline draws nothing and the
        /// indicators are null, as none of them is reached without drag docking.
        /// </summary>
        private class DragFactory : DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory
        {
            public DockOutlineBase CreateDockOutline() { return new Outline(); }

            /// <summary>
            /// Null indicators are only acceptable because no drag ever starts.
            /// </summary>
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) { return null; }

            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return null; }

            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return null; }
        }

        private class Outline : DockOutlineBase
        {
            /// <summary>
            /// Empty, so nothing appears on screen during a drag.
            /// </summary>
            protected override void OnShow() { }

            protected override void OnClose() { }
        }

        private class StripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
        }

        /// <summary>
        /// 标签栏：只画当前窗体的标题
        /// </summary>
        private class Strip : DockPaneStripBase
        {
            public Strip(DockPane pane) : base(pane)
            {
                // Double buffered and painted only in OnPaint, so the dark background does not
                // flicker when the title is redrawn.
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            }

            /// <summary>
            /// One line of text plus 3 px above and 3 px below. For example, a 13 px font gives a
            /// 19 px strip.
            /// </summary>
            protected override int MeasureHeight() { return Font.Height + 6; }

            // A content's title changed (e.g. the language was switched).
            protected override void OnRefreshChanges() { Invalidate(); }

            /// <summary>
            /// Only the active content's title is drawn, so there is no tab to scroll into view.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { }

            /// <summary>
            /// The whole strip counts as the active content's tab. An empty pane hits nothing and
            /// returns -1.
            /// </summary>
            protected override int HitTest(Point point) { return DockPane.ActiveContent == null ? -1 : DockPane.Contents.IndexOf(DockPane.ActiveContent); }

            /// <summary>
            /// An empty outline, since tab outlines only matter while dragging.
            /// </summary>
            public override GraphicsPath GetOutline(int index) { return new GraphicsPath(); }

            /// <summary>
            /// The single tab covers the whole strip, as HitTest also assumes.
            /// </summary>
            protected override Rectangle GetTabBounds(Tab tab) { return ClientRectangle; }

            protected override void OnPaint(PaintEventArgs e)
            {
                // The strip is filled even when the pane is empty.
                e.Graphics.Clear(Color.FromArgb(0, 35, 78));
                if (DockPane.ActiveContent != null)
                {
                    // The title comes from TabText, not Text. It is drawn at 4,3, the same top
                    // margin MeasureHeight allows for.
                    TextRenderer.DrawText(e.Graphics, DockPane.ActiveContent.DockHandler.TabText, Font, new Point(4, 3), Color.White);
                }
            }
        }

        private class CaptionFactory : DockPanelExtender.IDockPaneCaptionFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
        }

        private class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane) { }

            /// <summary>
            /// Zero height hides the pane caption; the strip above already shows the title.
            /// </summary>
            protected override int MeasureHeight() { return 0; }
        }

        private class AutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
        }

        private class AutoHideStrip : AutoHideStripBase
        {
            public AutoHideStrip(DockPanel panel) : base(panel) { }

            /// <summary>
            /// Auto-hide is not used: the strip has no tabs, takes no height and hits nothing.
            /// </summary>
            protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }

            protected override IDockContent HitTest(Point point) { return null; }

            protected override int MeasureHeight() { return 0; }
        }

        private class AutoHideWindowFactory : DockPanelExtender.IAutoHideWindowFactory
        {
            /// <summary>
            /// The library's stock auto-hide window, with no custom drawing.
            /// </summary>
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
        }

        private class DockWindowFactory : DockPanelExtender.IDockWindowFactory
        {
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new Window(dockPanel, dockState); }
        }

        private class Window : DockWindow
        {
            public Window(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        private class PaneSplitterFactory : DockPanelExtender.IDockPaneSplitterControlFactory
        {
            /// <summary>
            /// Stock splitters from the library, with no custom drawing.
            /// </summary>
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
        }

        private class WindowSplitterFactory : DockPanelExtender.IWindowSplitterControlFactory
        {
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new SplitterBase(); }
        }
    }
}
