using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Diagnostics;
using System.Security.Principal;

namespace F210_
{
    // 程序的入口类
    static class Program
    {
        // 程序入口
        [STAThread]
        static void Main()
		{

            WindowsIdentity current = WindowsIdentity.GetCurrent();
            Application.EnableVisualStyles();
            WindowsPrincipal windowsPrincipal = new WindowsPrincipal(current);

            // Settings are read and the main window is opened only when the process already runs
            // as administrator.
            if (windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                Application.EnableVisualStyles();
                // This must run before any window is created, or Windows Forms throws
                // InvalidOperationException.
                Application.SetCompatibleTextRenderingDefault(false);

                // Settings must be in SetConfig.Instance before FormMain is constructed, since the
                // window is built right after this.
                LoadConfig();   // 加载配置文件
                Application.Run(new FormMain());
            }
            else
            {
                // Relaunch the same executable with the "runas" verb so Windows shows the
                // elevation prompt; this process then exits and only the elevated copy loads
                // settings. If the user declines the prompt, Process.Start throws a Win32Exception
                // that is not caught here.
                Process process = new Process();
                process.StartInfo.FileName = Application.ExecutablePath;
                process.StartInfo.Verb = "runas";
                Process.Start(process.StartInfo);

                // No message loop has started yet, so Main returns right after this and the
                // unelevated process ends.
                Application.Exit();
            }
		}

        static private void LoadConfig()
        {
            XmlDocument configDoc = new XmlDocument();

            // The file must sit beside the executable. A missing or malformed file throws here,
            // and with no handler the program ends before any window opens.
            configDoc.Load(FormMain.proPath + "SetConfig.xml");
            XmlNode rootNode;

            //--------------- 获取软件的基本配置 --------------//
            rootNode = configDoc.SelectSingleNode("Configs/Version");
            // SelectSingleNode returns null when an element is missing, so a missing section fails
            // with NullReferenceException on the next access. The same holds for every section
            // below.
            XmlElement versionNode = (XmlElement)rootNode;
            SetConfig.Instance.Version = versionNode.InnerText;

            //--------------- 获取事件表配置信息 --------------//
            rootNode = configDoc.SelectSingleNode("Configs/Event");
            XmlElement eventNode = (XmlElement)rootNode;
            // bool.Parse accepts only "true" or "false", in any letter case. A missing attribute
            // or any other text throws FormatException.
            SetConfig.Instance.EventConfig.Distance = bool.Parse(eventNode.GetAttribute("Distance").ToString());
            SetConfig.Instance.EventConfig.ZoneDistance = bool.Parse(eventNode.GetAttribute("ZoneDistance").ToString());
            SetConfig.Instance.EventConfig.WeldLoss = bool.Parse(eventNode.GetAttribute("WeldLoss").ToString());
            SetConfig.Instance.EventConfig.EchoLoss = bool.Parse(eventNode.GetAttribute("EchoLoss").ToString());
            SetConfig.Instance.EventConfig.Reflex = bool.Parse(eventNode.GetAttribute("Reflex").ToString());
            SetConfig.Instance.EventConfig.AccumulatedLoss = bool.Parse(eventNode.GetAttribute("AccumulatedLoss").ToString());
            SetConfig.Instance.EventConfig.AttenuationFactor = bool.Parse(eventNode.GetAttribute("AttenuationFactor").ToString());
            SetConfig.Instance.EventConfig.EventType = bool.Parse(eventNode.GetAttribute("EventType").ToString());
            SetConfig.Instance.EventConfig.Remarks = bool.Parse(eventNode.GetAttribute("Remarks").ToString());
            SetConfig.Instance.EventConfig.RefractiveIndex = bool.Parse(eventNode.GetAttribute("RefractiveIndex").ToString());

            //--------------- 获取颜色配置 --------------//
            rootNode = configDoc.SelectSingleNode("Configs/Color");
            XmlElement colorNode = (XmlElement)rootNode;
            // The value is eight hex digits in AARRGGBB order. HexNumber lets values above
            // int.MaxValue wrap to negative ints, which FromArgb reads bit for bit. For example,
            // "FF00FF00" gives alpha 255, red 0, green 255, blue 0, an opaque green.
            SetConfig.Instance.ColorConfig.PanelBackGround = Color.FromArgb(int.Parse(colorNode.GetAttribute("PanelBackGround").ToString(), System.Globalization.NumberStyles.HexNumber));
            SetConfig.Instance.ColorConfig.PanelGridColor = Color.FromArgb(int.Parse(colorNode.GetAttribute("PanelGridColor").ToString(),System.Globalization.NumberStyles.HexNumber));
            
            SetConfig.Instance.ColorConfig.WaveOne=Color.FromArgb(int.Parse(colorNode.GetAttribute("WaveOne").ToString(),System.Globalization.NumberStyles.HexNumber));
            SetConfig.Instance.ColorConfig.WaveTwo = Color.FromArgb(int.Parse(colorNode.GetAttribute("WaveTwo").ToString(), System.Globalization.NumberStyles.HexNumber));
            SetConfig.Instance.ColorConfig.WaveThree = Color.FromArgb(int.Parse(colorNode.GetAttribute("WaveThree").ToString(), System.Globalization.NumberStyles.HexNumber));
            SetConfig.Instance.ColorConfig.WaveFour = Color.FromArgb(int.Parse(colorNode.GetAttribute("WaveFour").ToString(), System.Globalization.NumberStyles.HexNumber));

            SetConfig.Instance.ColorConfig.EventMark=Color.FromArgb(int.Parse(colorNode.GetAttribute("EventMark").ToString(),System.Globalization.NumberStyles.HexNumber));
            SetConfig.Instance.ColorConfig.CursorXY = Color.FromArgb(int.Parse(colorNode.GetAttribute("CursorXY").ToString(), System.Globalization.NumberStyles.HexNumber));
            SetConfig.Instance.ColorConfig.GroupIndex=int.Parse(colorNode.GetAttribute("GroupIndex").ToString());

            //--------------- 获取波形配置 --------------//
            rootNode = configDoc.SelectSingleNode("Configs/Wave");
            XmlElement waveNode = (XmlElement)rootNode;
            SetConfig.Instance.WaveConfig.AverageDeal = bool.Parse(waveNode.GetAttribute("AverageDeal").ToString()) ;
            SetConfig.Instance.WaveConfig.CursorCross = bool.Parse(waveNode.GetAttribute("CursorCross").ToString()) ;
            SetConfig.Instance.WaveConfig.GridVisible = bool.Parse(waveNode.GetAttribute("GridVisible").ToString());
            SetConfig.Instance.WaveConfig.DoubleCursor = bool.Parse(waveNode.GetAttribute("DoubleCursor").ToString());

            //--------------- 获取测试单位配置 --------------//
            rootNode = configDoc.SelectSingleNode("Configs/Unit");
            XmlElement unitNode = (XmlElement)rootNode;
            SetConfig.Instance.UnitConfig.DBDecimalNum = int.Parse(unitNode.GetAttribute("DBDecimalNum"));
            SetConfig.Instance.UnitConfig.DisDecimalNum = int.Parse(unitNode.GetAttribute("DisDecimalNum"));
            // The cast does no range check, so a number with no matching EnumDisUint member is
            // stored without any error.
            SetConfig.Instance.UnitConfig.DisUnit = (EnumDisUint)int.Parse(unitNode.GetAttribute("DisUnit"));

            //------------- 获取打印选项配置 --------------//
            rootNode = configDoc.SelectSingleNode("Configs/PrintOption");
            XmlElement printOptionNode = (XmlElement)rootNode;
            // These options are read by position, not by element name. The child elements must
            // stay in this exact order, and an XML comment inside PrintOption counts as a child
            // node and shifts every index. With fewer than ten children, the missing index throws
            // ArgumentOutOfRangeException.
            SetConfig.Instance.PrintConfig.bPrintMultiTraces = bool.Parse(printOptionNode.ChildNodes[0].InnerText);
            SetConfig.Instance.PrintConfig.bTrace = bool.Parse(printOptionNode.ChildNodes[1].InnerText);
            SetConfig.Instance.PrintConfig.bMarkInfo = bool.Parse(printOptionNode.ChildNodes[2].InnerText);
            SetConfig.Instance.PrintConfig.bEventList = bool.Parse(printOptionNode.ChildNodes[3].InnerText);
            SetConfig.Instance.PrintConfig.bPrintTraceInfo = bool.Parse(printOptionNode.ChildNodes[4].InnerText);
            SetConfig.Instance.PrintConfig.bPrintMeasCnd = bool.Parse(printOptionNode.ChildNodes[5].InnerText);
            SetConfig.Instance.PrintConfig.bPrintFCInfo = bool.Parse(printOptionNode.ChildNodes[6].InnerText);
            SetConfig.Instance.PrintConfig.bPrintColor = bool.Parse(printOptionNode.ChildNodes[7].InnerText);
            SetConfig.Instance.PrintConfig.bPrintWaveNum = bool.Parse(printOptionNode.ChildNodes[8].InnerText);
            SetConfig.Instance.PrintConfig.bPrintAll = bool.Parse(printOptionNode.ChildNodes[9].InnerText);

            //--------------- 获取多波形配置 --------------//
            rootNode = configDoc.SelectSingleNode("Configs/MultWave");
            XmlElement multWaveNode = (XmlElement)rootNode;
            SetConfig.Instance.MultWaveConfig.bShowCureWave = bool.Parse(multWaveNode.GetAttribute("curWaveShow").ToString());

            //---------------- 获取段落事件配置 -------------//
            rootNode = configDoc.SelectSingleNode("Configs/SectionEvent");
            XmlElement sectionEventNode = (XmlElement)rootNode;
        }

        /// <summary>
        /// 把波形、单位和打印选项写回 SetConfig.xml（波形屏幕设置、打印选项窗口的确定），LoadConfig 下次读到的就是它们
        /// </summary>
        static internal void SaveConfig()
        {
            XmlDocument configDoc = new XmlDocument();
            configDoc.Load(FormMain.proPath + "SetConfig.xml");
            SetConfig cfg = SetConfig.Instance;
            XmlElement waveNode = (XmlElement)configDoc.SelectSingleNode("Configs/Wave");
            waveNode.SetAttribute("CursorCross", cfg.WaveConfig.CursorCross ? "true" : "false");
            waveNode.SetAttribute("GridVisible", cfg.WaveConfig.GridVisible ? "true" : "false");
            waveNode.SetAttribute("DoubleCursor", cfg.WaveConfig.DoubleCursor ? "true" : "false");
            XmlElement unitNode = (XmlElement)configDoc.SelectSingleNode("Configs/Unit");
            unitNode.SetAttribute("DBDecimalNum", cfg.UnitConfig.DBDecimalNum.ToString());
            unitNode.SetAttribute("DisDecimalNum", cfg.UnitConfig.DisDecimalNum.ToString());
            unitNode.SetAttribute("DisUnit", ((int)cfg.UnitConfig.DisUnit).ToString());
            // The ten PrintOption children in the order LoadConfig reads them.
            SetConfig_Print print = cfg.PrintConfig;
            bool[] flags = { print.bPrintMultiTraces, print.bTrace, print.bMarkInfo, print.bEventList, print.bPrintTraceInfo,
                print.bPrintMeasCnd, print.bPrintFCInfo, print.bPrintColor, print.bPrintWaveNum, print.bPrintAll };
            XmlNodeList printNodes = configDoc.SelectSingleNode("Configs/PrintOption").ChildNodes;
            for (int i = 0; i < flags.Length; i++)
            {
                printNodes[i].InnerText = flags[i] ? "true" : "false";
            }
            configDoc.Save(FormMain.proPath + "SetConfig.xml");
        }
    }
}
