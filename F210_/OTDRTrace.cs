using System.Xml.Serialization;
using System.Drawing;
///<summary>
///配置对象
///</summary>


namespace F210_
{
    /// <summary>
    /// Each flag selects whether the matching event-table column is shown.
    /// </summary>
    public class SetConfig_Event
    {
        /// <summary>
        /// 距离
        /// </summary>
        public bool Distance { get; set; }
        /// <summary>
        /// 区域距离
        /// </summary>
        public bool ZoneDistance { get; set; }
        /// <summary>
        /// 熔接损耗
        /// </summary>
        public bool WeldLoss { get; set; }
        /// <summary>
        /// 回损
        /// </summary>
        public bool EchoLoss { get; set; }
        /// <summary>
        /// 反射率
        /// </summary>
        public bool Reflex { get; set; }
        /// <summary>
        /// 累计损耗
        /// </summary>
        public bool AccumulatedLoss { get; set; }
        /// <summary>
        /// 衰减系数
        /// </summary>
        public bool AttenuationFactor { get; set; }
        /// <summary>
        /// 事件类型
        /// </summary>
        public bool EventType { get; set; }
        /// <summary>
        /// 折射率
        /// </summary>
        public bool RefractiveIndex { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public bool Remarks { get; set; }
        /// <summary>
        /// By default every column is shown except ZoneDistance and Reflex.
        /// </summary>
        public SetConfig_Event()
        {

            Distance = true;
            ZoneDistance = false;
            WeldLoss = true;
            EchoLoss = true;
            Reflex = false;
            AccumulatedLoss = true;
            AttenuationFactor = true;
            EventType = true;
            RefractiveIndex = true;
            Remarks = true;
        }
    }

    /// <summary>
    /// Chart and trace colours, with one colour for each of up to four waveforms.
    /// </summary>
    public class SetConfig_Color
    {
        /// <summary>
        /// 背景色
        /// </summary>
        public Color PanelBackGround { get; set; }
        /// <summary>
        /// 栅格色
        /// </summary>
        public Color PanelGridColor { get; set; }
        /// <summary>
        /// 波形1
        /// </summary>
        public Color WaveOne { get; set; }
        /// <summary>
        /// 波形2
        /// </summary>
        public Color WaveTwo { get; set; }
        /// <summary>
        /// 波形3
        /// </summary>
        public Color WaveThree { get; set; }
        /// <summary>
        /// 波形4
        /// </summary>
        public Color WaveFour { get; set; }
        /// <summary>
        /// 事件点
        /// </summary>
        public Color EventMark { get; set; }
        /// <summary>
        /// 光标色
        /// </summary>
        public Color CursorXY { get; set; }
        public int GroupIndex { get; set; }

        /// <summary>
        /// PanelGridColor is not set here, so it stays default(Color), which is Color.Empty, until
        /// it is assigned elsewhere. All other colours get a fixed starting value.
        /// </summary>
        public SetConfig_Color()
        {
            PanelBackGround = Color.Black;
            WaveOne = Color.Yellow;
            WaveTwo = Color.Red;
            WaveThree = Color.Blue;
            WaveFour = Color.Green;
            EventMark = Color.White;
            CursorXY = Color.White;
            GroupIndex = 0;
        }

    }

    public class SetConfig_Wave
    {
        public bool AverageDeal { get; set; }
        public bool CursorCross { get; set; }
        public bool GridVisible { get; set; }
        public bool DoubleCursor { get; set; }

        /// <summary>
        /// By default averaging, the cross cursor and the grid are on, and only the second cursor
        /// is off.
        /// </summary>
        public SetConfig_Wave()
        {
            AverageDeal = true;
            CursorCross = true;
            GridVisible = true;
            DoubleCursor = false;
        }
    }
    public class SetConfig_Unit
    {
        public int DBDecimalNum { get; set; }
        public int DisDecimalNum { get; set; }
        public EnumDisUint DisUnit { get; set; }

        /// <summary>
        /// dB values default to two decimal places and distances to four, with distances in
        /// kilometres.
        /// </summary>
        public SetConfig_Unit()
        {
            DBDecimalNum = 2;
            DisDecimalNum = 4;
            DisUnit = EnumDisUint.KM;
        }
    }
    public class SetConfig_MultWave
    {
        /// <summary>
        /// 对留纤比对结果进行曲线化
        /// </summary>
        public bool bShowCureWave { get; set; }

        /// <summary>
        /// Curve display of the comparison result starts off.
        /// </summary>
        public SetConfig_MultWave()
        {
            bShowCureWave = false;
        }
    }
    public class SetConfig_Section
    {
        public bool bShowSection { get; set; }

        /// <summary>
        /// The section view starts hidden.
        /// </summary>
        public SetConfig_Section()
        {
            bShowSection = false;
        }
    }
    public class SetConfig_Print
    {
        public bool bPrintMultiTraces { get; set; }
        public bool bPrintTraceInfo { get; set; }
        public bool bTrace { get; set; }
        public bool bPrintMeasCnd { get; set; }
        public bool bMarkInfo { get; set; }
        public bool bPrintFCInfo { get; set; }
        public bool bEventList { get; set; }
        public bool bPrintColor { get; set; }
        public bool bPrintWaveNum { get; set; }
        public bool bPrintAll { get; set; }

        /// <summary>
        /// Every print option starts on except bPrintMultiTraces. bPrintAll is set here alongside
        /// the individual flags, and this class does not tie them together.
        /// </summary>
        public SetConfig_Print()
        {
            bPrintMultiTraces = false;
            bTrace = true;
            bMarkInfo = true;
            bEventList = true;
            bPrintTraceInfo = true;
            bPrintMeasCnd = true;
            bPrintFCInfo = true;
            bPrintColor = true;
            bPrintWaveNum = true;
            bPrintAll = true;
        }
    }
}
