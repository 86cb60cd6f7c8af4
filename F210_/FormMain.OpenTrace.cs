using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using F210_.Properties;

namespace F210_
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// 读取SOR文件并加入已打开的波形列表（已打开的不再重复加入）
        /// </summary>
        /// <param name="fullName">文件路径</param>
        private void SaveSorDictionary(string fullName)
        {
            // The key is the path as given, so the same file reached by a different spelling of
            // its path becomes a second entry.
            if (sorList.ContainsKey(fullName))
            {
                return;
            }
            SORFILE sor;
            try
            {
                // The whole file is read into memory before parsing.
                sor = PublicFunction.getSOR(File.ReadAllBytes(fullName));
            }
            catch (Exception ex)
            {
                // Read and format errors are shown and the file is skipped, so the caller moves on
                // to the next file. Any other exception is rethrown.
                if (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidDataException)
                {
                    MessageBox.Show(Path.GetFileName(fullName) + ": " + ex.Message, "OTDR PC Program");
                    return;
                }
                throw;
            }
            OpenSORFile(sor, Path.GetFileName(fullName), fullName);
        }

        /// <summary>
        /// 显示已打开列表中的一条迹线（波形、事件表、属性）
        /// </summary>
        /// <param name="fullName">文件路径（sorList 的键）</param>
        private void OpenSORFile(string fullName)
        {
            if (!sorList.ContainsKey(fullName))
            {
                return;
            }
            // CurSorIndex is the position of the trace in key order.
            CurSorIndex = sorList.Keys.ToList().IndexOf(fullName);
            ReLoad(sorList[fullName]);
        }

        /// <summary>
        /// 打开迹线后开放菜单栏和工具栏（与 InitSysStatus 相反）
        /// </summary>
        private void OpenSORSysStatus()
        {
            ToolStripMenuItem[] items = { G关闭ToolStripMenuItem, D当前迹线文件ToolStripMenuItem, Q全部迹线文件ToolStripMenuItem,
                B保存ToolStripMenuItem, L另存为ToolStripMenuItem, D打印预览ToolStripMenuItem, D打印ToolStripMenuItem,
                S事件编辑模式ToolStripMenuItem, Z执行自动搜索ToolStripMenuItem, F分析条件设置ToolStripMenuItem, B编辑迹线信息ToolStripMenuItem };
            foreach (ToolStripMenuItem item in items)
            {
                item.ForeColor = Color.White;
            }
            toolStripbtnClose.Tag = 0;
            toolStripbtnClose.Image = Resources._2;
            toolStripbtnSave.Tag = 0;
            toolStripbtnSave.Image = Resources._3;
            toolStripbtnPrintPreview.Tag = 0;
            toolStripbtnPrintPreview.Image = Resources._4;
            toolStripbtnPrint.Tag = 0;
            toolStripbtnPrint.Image = Resources._5;
            toolStripbtnEventEditMode.Tag = 0;
            // The event edit button keeps its pressed image while edit mode is on.
            toolStripbtnEventEditMode.Image = toolStripbtnEventEditMode.Checked ? Resources._6_p : Resources._6;
            toolStripbtnAutoSearch.Tag = 0;
            toolStripbtnAutoSearch.Image = Resources._7;
            toolStripbtnSetAnalysisConditions.Tag = 0;
            toolStripbtnSetAnalysisConditions.Image = Resources._8;
            toolStripbtnEditTraceInformation.Tag = 0;
            toolStripbtnEditTraceInformation.Image = Resources._9;
        }

        /// <summary>
        /// 链路损耗：从起始事件（eventStartIndex）到第 index 个事件的累计损耗（dB），
        /// 与 InitEventTable 的累计方法相同：每段光纤取前一事件的衰减系数，加上前一事件的损耗（第一个事件的损耗不计）
        /// </summary>
        private double CalChainLoss(SOR_STRUCT sorStruct, int index)
        {
            SOR_EVT events = sorStruct.sor.KeyEvents;
            // Index 0, or an index at or past the event count, gives 0.
            if (index <= 0 || index >= events.sKeyEventTotalNum)
            {
                return 0;
            }
            double n = sorStruct.sor.FixedParams.iGroupIndex / 100000.0;
            // The start event is used only when it lies before index. Otherwise summing starts at
            // event 0.
            int start = eventStartIndex < index ? Math.Max(eventStartIndex, 0) : 0;
            double loss = 0;
            for (int i = start + 1; i <= index; i++)
            {
                // The propagation time is one-way, in 0.1 ns: 0.0299792458 / n metres each.
                double km = (events.pKeyEventInfo[i].iEventPropagationTime - events.pKeyEventInfo[i - 1].iEventPropagationTime) * 0.0299792458 / n / 1000.0;
                // Worked example with n = 1.4682: a time step of 100000 is about 2.042 km. A
                // coefficient of 350 (0.35 dB/km) adds about 0.715 dB for it, and an event loss of
                // 200 on the event that opens the section adds 0.2 dB more.
                loss += events.pKeyEventInfo[i - 1].sAttenuationCoef / 1000.0 * km;
                if (i - 1 != 0)
                {
                    loss += events.pKeyEventInfo[i - 1].sEventLoss / 1000.0;
                }
            }
            return loss;
        }
    }
}
