using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace F210_
{
    /// <summary>
    /// 事件表窗格：列出当前迹线的关键事件（距离、损耗、反射等）。
    /// 单击一行把波形光标移到该事件；事件编辑模式下可插入注释、删除事件。
    /// </summary>
    public class FormEvents : DockContent
    {
        private DataGridView dgvEvents;
        private ContextMenuStrip contextMenuStrip1;
        public ToolStripMenuItem IN插入注释ToolStripMenuItem;
        public ToolStripMenuItem DE删除事件ToolStripMenuItem;

        //当前迹线
        private SORFILE sor;
        //打印用的事件表
        private DataTable printTable = new DataTable();
        //语言表和当前语言（FormMain.SendLanguage）
        private DataTable languageDt;
        /// <summary>
        /// Used by L until the first SendLanguage arrives.
        /// </summary>
        private string language = "English";

        /// <summary>
        /// 链路总损耗（最后一个事件处的累计损耗，dB）
        /// </summary>
        public double totalChainLoss = 0;

        /// <summary>
        /// 单击事件表的一行，参数为事件的索引
        /// </summary>
        public event Action<int> EventRowClick;
        /// <summary>
        /// 关闭事件表窗格
        /// </summary>
        public event Action SplitClose;
        /// <summary>
        /// 迹线的事件被修改，参数为修改后的迹线
        /// </summary>
        public event Action<SORFILE> ReLoadSOR;

        public FormEvents()
        {
            dgvEvents = new DataGridView();
            contextMenuStrip1 = new ContextMenuStrip();
            IN插入注释ToolStripMenuItem = new ToolStripMenuItem("Insert comment");
            DE删除事件ToolStripMenuItem = new ToolStripMenuItem("Delete event");
            // Both items stay disabled until code outside this class enables them; they are public
            // for that.
            IN插入注释ToolStripMenuItem.Enabled = false;
            DE删除事件ToolStripMenuItem.Enabled = false;
            IN插入注释ToolStripMenuItem.Click += new EventHandler(IN插入注释ToolStripMenuItem_Click);
            DE删除事件ToolStripMenuItem.Click += new EventHandler(DE删除事件ToolStripMenuItem_Click);
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { IN插入注释ToolStripMenuItem, DE删除事件ToolStripMenuItem });

            dgvEvents.Dock = DockStyle.Fill;
            dgvEvents.ReadOnly = true;
            dgvEvents.AllowUserToAddRows = false;
            dgvEvents.AllowUserToDeleteRows = false;
            dgvEvents.AllowUserToResizeRows = false;
            dgvEvents.RowHeadersVisible = false;
            dgvEvents.MultiSelect = false;
            dgvEvents.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvEvents.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvEvents.BackgroundColor = Color.White;
            dgvEvents.ContextMenuStrip = contextMenuStrip1;
            dgvEvents.CellClick += new DataGridViewCellEventHandler(dgvEvents_CellClick);

            Controls.Add(dgvEvents);
            Text = "Events";
            Name = "FormEvents";
            CloseButtonVisible = false;
            FormClosing += new FormClosingEventHandler(FormEvents_FormClosing);
            // These are static events, so Dispose must remove both handlers.
            FormMain.SendLanguage += FormMain_SendLanguage;
            FormMain.SendUnit += FormMain_SendUnit;
        }

        /// <summary>
        /// 切换语言后重新生成事件表的表头
        /// </summary>
        private void FormMain_SendLanguage(string language, DataTable dt)
        {
            this.language = language;
            languageDt = dt;
            // No table is shown after ClearEventList, so there is nothing to rebuild.
            if (dgvEvents.DataSource != null)
            {
                dgvEvents.DataSource = BuildTable(sor, false);
            }
        }

        /// <summary>
        /// 波形屏幕设置改了单位或小数位数后重新生成事件表
        /// </summary>
        private void FormMain_SendUnit()
        {
            // Units and decimal places are read inside BuildTable, so a rebuild with the current
            // language is enough.
            FormMain_SendLanguage(language, languageDt);
        }

        private string L(int row, string english)
        {
            return FormProperties.LanguageText(languageDt, language, row, english);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Without this the static events keep the disposed pane referenced and keep
                // calling it.
                FormMain.SendLanguage -= FormMain_SendLanguage;
                FormMain.SendUnit -= FormMain_SendUnit;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 加载迹线的事件表
        /// </summary>
        public void LoadEventList(ref SOR_STRUCT sorStruct)
        {
            sor = sorStruct.sor;
            dgvEvents.DataSource = BuildTable(sorStruct.sor, false);
            // Set after binding because binding creates the columns. Sorting would break the rule
            // that grid row index equals event index, which the click handlers rely on.
            foreach (DataGridViewColumn column in dgvEvents.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// 生成打印用的事件表（类型一栏是 Image\white 下的图片名）
        /// </summary>
        public void LoadEventListPrint(SORFILE sorFile)
        {
            printTable = BuildTable(sorFile, true);
        }

        public DataTable GetEventListDataPrint()
        {
            return printTable;
        }

        /// <summary>
        /// 关闭全部迹线后清空事件表
        /// </summary>
        public void ClearEventList()
        {
            // totalChainLoss goes back to 0 and the grid shows no rows.
            sor = new SORFILE();
            totalChainLoss = 0;
            dgvEvents.DataSource = null;
        }

        /// <summary>
        /// 事件表：哪些列显示由 SetConfig 的 Event 配置决定
        /// </summary>
        private DataTable BuildTable(SORFILE sorFile, bool forPrint)
        {
            SetConfig_Event cfg = SetConfig.Instance.EventConfig;
            // For example, DBDecimalNum 3 gives "f3", so 0.35 prints as "0.350".
            string dbFormat = "f" + SetConfig.Instance.UnitConfig.DBDecimalNum;
            string disFormat = "f" + SetConfig.Instance.UnitConfig.DisDecimalNum;
            double unit;
            string unitName = FormProperties.DistanceUnit(out unit);

            DataTable table = new DataTable();
            // The row code below fills cells under the same conditions and in the same order as
            // these columns; change both together.
            table.Columns.Add(L(306, "Event No."));
            if (cfg.EventType) table.Columns.Add(L(307, "Event Type"));
            if (cfg.Distance) table.Columns.Add(L(248, "Distance") + " (" + unitName + ")");
            if (cfg.ZoneDistance) table.Columns.Add(L(242, "Fiber Length") + " (" + unitName + ")");
            if (cfg.WeldLoss) table.Columns.Add(L(247, "Loss") + " (dB)");
            if (cfg.Reflex) table.Columns.Add(L(341, "Reflectance (dB)"));
            if (cfg.AccumulatedLoss) table.Columns.Add(L(302, "Cumulative Loss (dB)"));
            if (cfg.AttenuationFactor) table.Columns.Add(L(347, "Attenuation Coefficient") + " (dB/km)");
            if (cfg.RefractiveIndex) table.Columns.Add(L(236, "Refractive Index"));
            if (cfg.Remarks) table.Columns.Add("Comment");

            int total = sorFile.KeyEvents.sKeyEventTotalNum;
            // The group index is stored times 100000, so 146800 gives n = 1.468.
            double n = sorFile.FixedParams.iGroupIndex / 100000.0;
            double cumulative = 0;
            double lastDistance = 0;
            double lastLoss = 0;
            double lastAttenuation = 0;
            for (int i = 0; i < total; i++)
            {
                SOR_EVT_INFO info = sorFile.KeyEvents.pKeyEventInfo[i];
                // Propagation time (0.1 ns) to distance in km with the group index.
                double distance = n > 0 ? info.iEventPropagationTime * 299.792458 / n / Math.Pow(10.0, 7.0) : 0;
                // Loss, attenuation and reflectance are stored in thousandths: 350 is 0.350 dB, or
                // 0.350 dB/km.
                double loss = info.sEventLoss / 1000.0;
                double attenuation = info.sAttenuationCoef / 1000.0;
                if (i > 0)
                {
                    // The running loss up to this event is the previous event's loss plus the
                    // previous attenuation times the span. The first row stays 0, and the last
                    // event's own loss is never added. For example, 0.2 dB/km over 10 km gives
                    // 2.0. A 0.5 dB event and 5 km more then give 3.5.
                    cumulative += lastLoss + lastAttenuation * (distance - lastDistance);
                }
                // A missing code becomes "", which counts as non-reflective.
                string code = info.bEventCode == null ? "" : Encoding.ASCII.GetString(info.bEventCode);
                bool reflective = code.StartsWith("1");

                DataRow row = table.NewRow();
                int c = 0;
                row[c++] = (i + 1).ToString();
                // For print, the first two code characters name the image. Codes shorter than two
                // characters use "0F.png".
                if (cfg.EventType) row[c++] = forPrint ? (code.Length >= 2 ? code.Substring(0, 2) : "0F") + ".png" : EventTypeName(code, i, total);
                if (cfg.Distance) row[c++] = (distance * unit).ToString(disFormat);
                // Span from the previous event; the first row measures from 0.
                if (cfg.ZoneDistance) row[c++] = ((distance - lastDistance) * unit).ToString(disFormat);
                // The first event has no loss of its own, so the cell is blank.
                if (cfg.WeldLoss) row[c++] = i == 0 ? "" : loss.ToString(dbFormat);
                if (cfg.Reflex) row[c++] = reflective ? (info.iEventReflectance / 1000.0).ToString(dbFormat) : "";
                if (cfg.AccumulatedLoss) row[c++] = cumulative.ToString(dbFormat);
                // No fiber follows the last event, so its attenuation cell is blank.
                if (cfg.AttenuationFactor) row[c++] = i == total - 1 ? "" : attenuation.ToString(dbFormat);
                // Always five decimals, whatever the user's decimal setting.
                if (cfg.RefractiveIndex) row[c++] = n.ToString("f5");
                if (cfg.Remarks) row[c++] = info.strComment ?? "";
                table.Rows.Add(row);

                lastDistance = distance;
                lastLoss = loss;
                lastAttenuation = attenuation;
            }
            // Set by every build, including the print table, so it holds the loss of the last
            // trace built.
            totalChainLoss = cumulative;
            return table;
        }

        /// <summary>
        /// 事件类型代码（如 "1F9999"）：第1位 1 为反射、0 为非反射；第2位 E 为光纤末端
        /// </summary>
        private string EventTypeName(string code, int index, int total)
        {
            // Row 0 is always "Start", whatever its code says.
            if (index == 0)
            {
                return "Start";
            }
            // The end and out-of-range checks come before the reflective digit, so a reflective
            // end reads as a fiber end.
            if (code.Length > 1 && code[1] == 'E')
            {
                return L(312, "Fiber End Event");
            }
            if (code.Length > 1 && code[1] == 'O')
            {
                return "Out of range";
            }
            return code.StartsWith("1") ? L(310, "Reflective Event") : L(311, "Non-reflective Event");
        }

        private void dgvEvents_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row.
            if (e.RowIndex > -1 && EventRowClick != null)
            {
                EventRowClick(e.RowIndex);
            }
        }

        private void IN插入注释ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvEvents.CurrentRow == null)
            {
                return;
            }
            // Rows are never sorted and are built in event order, so this is also the event index.
            int index = dgvEvents.CurrentRow.Index;
            string comment = InputComment(sor.KeyEvents.pKeyEventInfo[index].strComment ?? "");
            // null means the dialog was closed without OK. An empty string is kept and clears the
            // comment.
            if (comment != null)
            {
                sor.KeyEvents.pKeyEventInfo[index].strComment = comment;
                if (ReLoadSOR != null)
                {
                    ReLoadSOR(sor);
                }
            }
        }

        private void DE删除事件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvEvents.CurrentRow == null)
            {
                return;
            }
            int index = dgvEvents.CurrentRow.Index;
            int total = sor.KeyEvents.sKeyEventTotalNum;
            // Take(total) ignores array slots past the event count. After removal the events are
            // renumbered from 1. If the first event is deleted, the next one becomes row 0 and is
            // shown as "Start".
            SOR_EVT_INFO[] events = sor.KeyEvents.pKeyEventInfo.Take(total).Where((ev, i) => i != index).ToArray();
            for (int i = 0; i < events.Length; i++)
            {
                events[i].sEventNum = (short)(i + 1);
            }
            sor.KeyEvents.pKeyEventInfo = events;
            sor.KeyEvents.sKeyEventTotalNum = (short)events.Length;
            if (ReLoadSOR != null)
            {
                ReLoadSOR(sor);
            }
        }

        /// <summary>
        /// 输入注释；取消时返回 null
        /// </summary>
        private string InputComment(string text)
        {
            using (Form form = new Form())
            using (TextBox textBox = new TextBox())
            using (Button ok = new Button())
            {
                form.Text = IN插入注释ToolStripMenuItem.Text;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(320, 70);
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                textBox.SetBounds(10, 10, 300, 22);
                textBox.Text = text;
                ok.SetBounds(235, 38, 75, 25);
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                form.Controls.Add(textBox);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                // Only the OK button returns OK. There is no CancelButton, so Escape does nothing,
                // and closing the box by its frame returns null.
                return form.ShowDialog(this) == DialogResult.OK ? textBox.Text : null;
            }
        }

        private void FormEvents_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Closing by the user only hides the pane through SplitClose. Other close reasons,
                // such as the application exiting, go through.
                e.Cancel = true;
                if (SplitClose != null)
                {
                    SplitClose();
                }
            }
        }
    }
}
