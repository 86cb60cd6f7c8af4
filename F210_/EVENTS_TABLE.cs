using System;

namespace F210_
{
    /// <summary>
    /// One key event in the units the analysis uses: positions in samples, losses and reflectance
    /// in dB (FormMain.InitEventTable fills it from the SOR key events).
    /// </summary>
    public struct EVENTS_INFO
    {
        public int iBegin;              // 事件开始处的采样点
        public int iEnd;                // 事件结束处的采样点
        public int iStyle;              // 事件类型
        public int iPulse;              // 测试脉宽
        public int belongWave;          // 所属波长
        public int window;
        public float fLoss;             // 损耗
        public float fReflect;          // 反射值
        public int iContinueLength;     // 连续光纤长度（采样点）
        public float fAttenuation;      // 衰减系数
        public float fTotalLoss;        // 累计损耗
        public float fLinkLoss;         // 到下一事件的光纤损耗
        public float fEventsPosition;   // 事件的位置
        public float fEventsEndPosition;// 事件尾端的位置
    }

    /// <summary>
    /// The event table of one trace; only the first iEventsNumber entries of EventsInfo count.
    /// </summary>
    public struct EVENTS_TABLE
    {
        public EVENTS_INFO[] EventsInfo;
        public int iEventsNumber;
    }
}
