using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;

namespace F210_
{
    public partial class frmSola : Form
    {
        // 输出SOLA算法事件表
        private void WriteSolaStruct(string path)
        {
            INIOperate.INIWriteValue(path, "Main", "Version", "1.0"); // 版本, 目前都写为1.0
            // DateTime.Now.ToString() follows the current culture, so the saved time text differs
            // between machines with different regional settings.
            INIOperate.INIWriteValue(path, "Main", "Time", DateTime.Now.ToString()); // 测试时间
            INIOperate.INIWriteValue(path, "Total", "Count", solaEvent.EventTable.iEventsNumber.ToString()); // Event事件数目, 包含EndEvent事件
            INIOperate.INIWriteValue(path, "Total", "Start", solaEvent.EventTable.iEventsStart.ToString());  // 遍历事件时, 起始事件序号
            // Only the first iEventsNumber entries of EventsInfo are written, so that array must
            // hold at least that many. Keys are suffixed with the event index, so a reader must
            // loop 0..Count-1 with the same names.
            for (int i = 0; i < solaEvent.EventTable.iEventsNumber; i++)
            {
                INIOperate.INIWriteValue(path, "Total", "Begin_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].iBegin.ToString());
                INIOperate.INIWriteValue(path, "Total", "End_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].iEnd.ToString());
                INIOperate.INIWriteValue(path, "Total", "Style_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].iStyle.ToString());
                INIOperate.INIWriteValue(path, "Total", "Pulse_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].iPulse.ToString());
                // Floating values are written with six decimals. Integer and flag fields use plain
                // ToString, so a reader must parse both forms.
                INIOperate.INIWriteValue(path, "Total", "Loss_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].fLoss.ToString("0.000000"));
                INIOperate.INIWriteValue(path, "Total", "Delta_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].fDelta.ToString("0.000000"));
                INIOperate.INIWriteValue(path, "Total", "Reflect_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].fReflect.ToString("0.000000"));
                INIOperate.INIWriteValue(path, "Total", "ContinueLength_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].iContinueLength.ToString());
                INIOperate.INIWriteValue(path, "Total", "Attenuation_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].fAttenuation.ToString("0.000000"));
                INIOperate.INIWriteValue(path, "Total", "ContinueAttenuation_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].fContinueAttenuation.ToString("0.000000"));
                INIOperate.INIWriteValue(path, "Total", "TotalLoss_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].fTotalLoss.ToString("0.000000"));
                INIOperate.INIWriteValue(path, "Total", "EventsPosition_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].fEventsPosition.ToString("0.000000"));
                INIOperate.INIWriteValue(path, "Total", "EventsEndPosition_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].fEventsEndPosition.ToString("0.000000"));
                INIOperate.INIWriteValue(path, "Total", "EventReturnLoss_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].fEventReturnLoss.ToString("0.000000"));
                // The enum is cast to int so the file stores its number rather than its name.
                INIOperate.INIWriteValue(path, "Total", "WaveSymbol_" + i.ToString(), ((int)(solaEvent.EventTable.EventsInfo[i].iWaveSymbol)).ToString());
                INIOperate.INIWriteValue(path, "Total", "SmallReflectFlag_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].iSmallReflectFlag.ToString());
                INIOperate.INIWriteValue(path, "Total", "SmallLossFlag_" + i.ToString(), solaEvent.EventTable.EventsInfo[i].iSmallLossFlag.ToString());

            }
            INIOperate.INIWriteValue(path, "Total", "LaunchFiberIndex", solaEvent.EventTable.iLaunchFiberIndex.ToString());
            INIOperate.INIWriteValue(path, "Total", "RecvFiberIndex", solaEvent.EventTable.iRecvFiberIndex.ToString());

            string[] wavelength1 = waveLengthList.ToArray();

            // The section name is the wavelength string, and index idx selects WaveEventTable,
            // TotalReturnLoss and LinkLoss. waveLengthList order must match those arrays, and each
            // array must have at least as many entries as the list.
            for (int idx = 0; idx < wavelength1.Length; idx++)
            {
                INIOperate.INIWriteValue(path, wavelength1[idx], "Count", solaEvent.WaveEventTable[idx].iEventsNumber.ToString());
                // "Start" here gets iEventsNumber, not a start index as in the "Total" section, so
                // a reader of a wavelength section will see Start equal to Count.
                INIOperate.INIWriteValue(path, wavelength1[idx], "Start", solaEvent.WaveEventTable[idx].iEventsNumber.ToString());

                for (int i = 0; i < solaEvent.WaveEventTable[idx].iEventsNumber; i++)
                {
                    INIOperate.INIWriteValue(path, wavelength1[idx], "Begin_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].iBegin.ToString());
                    INIOperate.INIWriteValue(path, wavelength1[idx], "End_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].iEnd.ToString());
                    INIOperate.INIWriteValue(path, wavelength1[idx], "Style_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].iStyle.ToString());
                    INIOperate.INIWriteValue(path, wavelength1[idx], "Pulse_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].iPulse.ToString());
                    INIOperate.INIWriteValue(path, wavelength1[idx], "Loss_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].fLoss.ToString("0.000000"));
                    INIOperate.INIWriteValue(path, wavelength1[idx], "Delta_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].fDelta.ToString("0.000000"));
                    INIOperate.INIWriteValue(path, wavelength1[idx], "Reflect_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].fReflect.ToString("0.000000"));
                    INIOperate.INIWriteValue(path, wavelength1[idx], "ContinueLength_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].iContinueLength.ToString());
                    INIOperate.INIWriteValue(path, wavelength1[idx], "Attenuation_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].fAttenuation.ToString("0.000000"));
                    INIOperate.INIWriteValue(path, wavelength1[idx], "ContinueAttenuation_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].fContinueAttenuation.ToString("0.000000"));
                    INIOperate.INIWriteValue(path, wavelength1[idx], "TotalLoss_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].fTotalLoss.ToString("0.000000"));
                    INIOperate.INIWriteValue(path, wavelength1[idx], "EventsPosition_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].fEventsPosition.ToString("0.000000"));
                    INIOperate.INIWriteValue(path, wavelength1[idx], "EventsEndPosition_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].fEventsEndPosition.ToString("0.000000"));
                    INIOperate.INIWriteValue(path, wavelength1[idx], "EventReturnLoss_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].fEventReturnLoss.ToString("0.000000"));
                    INIOperate.INIWriteValue(path, wavelength1[idx], "WaveSymbol_" + i.ToString(), ((int)(solaEvent.WaveEventTable[idx].EventsInfo[i].iWaveSymbol)).ToString());
                    INIOperate.INIWriteValue(path, wavelength1[idx], "SmallReflectFlag_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].iSmallReflectFlag.ToString());
                    INIOperate.INIWriteValue(path, wavelength1[idx], "SmallLossFlag_" + i.ToString(), solaEvent.WaveEventTable[idx].EventsInfo[i].iSmallLossFlag.ToString());
                }
                // TotalReturnLoss and LinkLoss use default ToString, unlike the six-decimal event
                // fields.
                INIOperate.INIWriteValue(path, wavelength1[idx], "TotalReturnLoss", solaEvent.TotalReturnLoss[idx].ToString()); // 总的回波损耗（对所有事件回波损耗取最小值）
                INIOperate.INIWriteValue(path, wavelength1[idx], "LinkLoss", solaEvent.LinkLoss[idx].ToString()); // 总的光缆分析衰减系数(所有区域的光缆的平均值

                // A wavelength with no events is written as not selected. Its Count, Start, loss
                // and fiber-index keys are still written.
                if (solaEvent.WaveEventTable[idx].iEventsNumber > 0) // 是否选择本波长
                {
                    INIOperate.INIWriteValue(path, wavelength1[idx], "Selected", "1"); // 选择本波长的标记
                }
                else
                {
                    INIOperate.INIWriteValue(path, wavelength1[idx], "Selected", "0"); // 不选择
                }

                INIOperate.INIWriteValue(path, wavelength1[idx], "LaunchFiberIndex", solaEvent.WaveEventTable[idx].iLaunchFiberIndex.ToString()); // 发端项链
                INIOperate.INIWriteValue(path, wavelength1[idx], "RecvFiberIndex", solaEvent.WaveEventTable[idx].iRecvFiberIndex.ToString()); // 收端项连
            }

        }

        // 分析项目指标设置
        private void btnItemPass_Click(object sender, EventArgs e)
        {
            // This parameterless instance is always replaced by one of the two branches below.
            frmElementPass elementValue = new frmElementPass();
            // The dialog gets the wavelength indices in use. When none are set, indices 2 and 4
            // are passed instead.
            if (waveIndexList.Count > 0)
            {
                elementValue = new frmElementPass(waveIndexList);
            }
            else
            {
                elementValue = new frmElementPass(new List<int>() {2, 4});
            }
            
            if (elementValue.ShowDialog() == DialogResult.OK)
            {
                // The markers, chain and verdict are rebuilt only when an analysis exists. With
                // zero events, confirming the dialog changes nothing on screen.
                if (solaEvent.EventTable.iEventsNumber > 0)
                {
                    // Thresholds are reloaded from the settings file first, because the pictures
                    // and verdict built below depend on them.
                    ReadUserSettings(proPath);      // 获取各种阈值
                    // The old marker and chain controls are removed before new ones are created;
                    // otherwise duplicates would stack in the panels.
                    panel5.Controls.Clear();
                    panel9.Controls.Clear();
                    CreatePicBox();
                    // The labels are positioned before the selection is restored, so the selected
                    // index is applied to the newly created boxes.
                    eventLabelLacotion();
                    SelectedPicBox(selectedIndex);
                    SetTextBoxValue(selectedIndex);
                    ChangePicType(selectedIndex);

                    // The chain data is set before the chain boxes are created from it.
                    SetChainInfo();
                    CreateChainPicBox();
                    SelectedChainPicBox(selectedIndex);

                    // The verdict picture is redrawn last, after all events have been re-evaluated
                    // against the new thresholds.
                    SetResultPic();

                    panel5.Invalidate();
                }
            }
            else
            {
                return;
            }
        }

        // 画分析结果许可标示框
        private void pictureBox3_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            PictureBox pic = (PictureBox)sender;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            PictureBox pictureBox = (PictureBox)sender;
            Font font;
            // Both Chinese language settings use Arial. Every other language uses Arial Unicode MS
            // so its glyphs can be drawn.
            if (language=="China Tra" || language=="China Sim")
            {
                // The size is in pixels, so the text does not scale with screen DPI.
                font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            }
            else
            {
                font = new Font("Arial Unicode MS", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            }

            // The text is centred on the box's midpoint through the StringFormat. Entry 187 of the
            // language table supplies the label text.
            g.DrawString(GetLanguageCell(187, language, dt), font, Brushes.Black, new Point(pic.Width / 2, pic.Height / 2), format);
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // This throws if eventLablePoint is empty.
            MessageBox.Show(eventLablePoint[0].X.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the designer added no components that need disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
