using System.Drawing;
using System.Windows.Forms;

namespace F210_
{
    /// <summary>
    /// 菜单栏的绘制：深色底，白字（菜单项的 ForeColor 已是白色）
    /// </summary>
    public class MyRenderer : ToolStripProfessionalRenderer
    {
        private void SetDropDownRenderer(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                // The Renderer != this check stops the walk on menus already handed the renderer,
                // so redrawing the bar does not repeat it. Nested drop-downs are reached by the
                // recursion.
                if (menuItem != null && menuItem.HasDropDownItems && menuItem.DropDown.Renderer != this)
                {
                    menuItem.DropDown.Renderer = this;
                    SetDropDownRenderer(menuItem.DropDownItems);
                }
            }
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            // The image margin takes the bar colour, so the icon column does not show as a light
            // strip.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(0, 35, 78)))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            // The colour must be set before the base call draws the arrow.
            e.ArrowColor = Color.White;
            base.OnRenderArrow(e);
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // The drop-down menus are drawn by this renderer too: under Mono they do not take the
            // menu bar's renderer, so it is handed on to them when the menu bar is drawn.
            if (!(e.ToolStrip is ToolStripDropDown))
            {
                SetDropDownRenderer(e.ToolStrip.Items);
            }
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(0, 35, 78)))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            Color color = e.Item.Selected ? Color.FromArgb(0, 84, 166) : Color.FromArgb(0, 35, 78);
            using (SolidBrush brush = new SolidBrush(color))
            {
                // The whole item is filled from its own origin, replacing the base highlight; the
                // hover colour is lighter than the bar.
                e.Graphics.FillRectangle(brush, new Rectangle(Point.Empty, e.Item.Size));
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is ToolStripDropDown)
            {
                // DrawRectangle draws the right and bottom edges at x + width, so 1 is taken off
                // to keep them inside the strip. Only drop-downs get a border; the menu bar gets
                // none.
                e.Graphics.DrawRectangle(Pens.SteelBlue, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
            }
        }
    }

    /// <summary>
    /// 工具栏的绘制：浅色底，不画边框
    /// </summary>
    public class MyRenderer1 : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(236, 240, 245)))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

        /// <summary>
        /// An empty override draws no border at all.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
