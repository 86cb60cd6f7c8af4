using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace F210_
{         
    /// <summary>
    /// The order of members fixes the numeric values: AUTO is 0 and each width counts up from 1. A
    /// new width inserted in the middle renumbers every later member.
    /// </summary>
    public enum OPM_PULSE
    {
        ENUM_PULSE_AUTO = 0,
        ENUM_PULSE_5NS,
        ENUM_PULSE_10NS,
        ENUM_PULSE_20NS,
        ENUM_PULSE_50NS,
        ENUM_PULSE_100NS,
        ENUM_PULSE_200NS,
        ENUM_PULSE_500NS,
        ENUM_PULSE_1US,
        ENUM_PULSE_2US,
        ENUM_PULSE_10US,
        ENUM_PULSE_20US
    };

    /// <summary>
    /// This matches the Win32 notification header; hwndFrom is pointer-sized, so the struct size
    /// differs between 32-bit and 64-bit processes.
    /// </summary>
    [Author("lorravo")]
    [StructLayout(LayoutKind.Sequential)]
    public struct NMHDR
    {
        public IntPtr hwndFrom;
        public IntPtr idFrom;
        public uint code;    // NM_ code
    }

    [Author("lorravo")]
    [StructLayout(LayoutKind.Sequential)]
    public struct OFNOTIFY
    {
        public NMHDR hdr;
        public IntPtr OPENFILENAME;
        public IntPtr fileNameShareViolation;
    }

    /// <summary>
    /// The three rectangles and the position pointer must stay in this order to match the native
    /// layout.
    /// </summary>
    [Author("lorravo")]
    [StructLayout(LayoutKind.Sequential)]
    public struct NCCALCSIZE_PARAMS
    {
        public RECT rgrc1;
        public RECT rgrc2;
        public RECT rgrc3;
        public IntPtr lppos;
    }

    /// <summary>
    /// Pack = 1 leaves no padding between fields, so the managed layout must match the native side
    /// byte for byte; changing a field type, adding a field or reordering fields shifts every later
    /// offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOLA_SETTING_STRUCT
    {
        public int waveLength;
        public int chooseAllWave;
        public int passState;
        /// <summary>
        /// The marshaller expects exactly seven elements here; a shorter or null array does not
        /// fill the fixed native slot, so allocate all seven before marshalling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public SOLA_LINK_PASS_SETTING[] linkSetting;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public SOLA_ELEMENT_PASS_SETTING[] elementSetting;
        public SOLA_ELEMENT_PASS_SETTING allElementSetting;
    }

    /// <summary>
    /// This layout places the link length window ahead of the per-slot arrays and uses the slimmer
    /// link and element records, so it is not interchangeable with SOLA_SETTING_STRUCT in native
    /// calls.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOLA_SETTING_STRUCT_NEW
    {
        public int waveLength;
        public int chooseAllWave;
        public int passState;
        public int linkLength;
        public double linkLengthMin;
        public double linkLengthMax;
        /// <summary>
        /// Seven slots, matching the splitterLoss array in each element setting.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public SOLA_LINK_PASS_SETTING_NEW[] linkSetting;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public SOLA_ELEMENT_PASS_SETTING_NEW[] elementSetting;
        public SOLA_ELEMENT_PASS_SETTING_NEW allElementSetting;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LINK_PASS_SETTING
    {
        public int linkLength;
        public double linkLengthMin;
        public double linkLengthMax;
        public int waveLength;
        public int linkLosss1310;
        public double linkLosssMin1310;
        public double linkLossMax1310;
        public int linkLosss1550;
        public double linkLosssMin1550;
        public double linkLossMax1550;
        public int linkORL1310;
        public double linkORLMax1310;
        public int linkORL1550;
        public double linkORLMax1550;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOLA_LINK_PASS_SETTING
    {
        public int linkLength;
        public double linkLengthMin;
        public double linkLengthMax;
        public int linkLosss;
        public double linkLosssMin;
        public double linkLossMax;
        public int linkORL;
        public double linkORLMax;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOLA_LINK_PASS_SETTING_NEW
    {
        public int linkLosss;
        public double linkLosssMin;
        public double linkLossMax;
        public int linkORL;
        public double linkORLMax;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOLA_ELEMENT_PASS_SETTING
    {
        public double joinLoss;
        public double connectorLoss;
        public double connectorReflect;
        public double splitterLoss2;
        public double splitterLoss4;
        public double splitterLoss8;
        public double splitterLoss16;
        public double splitterLoss32;
        public double splitterLoss64;
        public double splitterLoss128;
        public double spectraReflect;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOLA_ELEMENT_PASS_SETTING_NEW
    {
        public double joinLoss;
        public double connectorLoss;
        public double connectorReflect;
        public double spectraReflect;
        /// <summary>
        /// The seven entries follow the splitter ratios 2, 4, 8, 16, 32, 64 and 128 in the same
        /// order as the separate fields of SOLA_ELEMENT_PASS_SETTING, so index 0 is the 1:2
        /// splitter and index 6 is the 1:128 splitter.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public double[] splitterLoss;
        /// <summary>
        /// By default, a bool field marshals as a four-byte Windows BOOL, not as one byte; the
        /// native side must use the same width, or every later offset shifts.
        /// </summary>
        public bool joinLossPass;
        public bool connectorLossPass;
        public bool connectorReflectPass;
        public bool spectraReflectPass;
        /// <summary>
        /// Each entry matches the entry at the same index in splitterLoss.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public bool[] splitterLossPass;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOLA_EVENTS
    {
        /// <summary>
        /// The three wave slots run in parallel with the slots of WaveEventTable, TotalReturnLoss
        /// and LinkLoss; the same index refers to the same wavelength in each array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public int[] WaveIsSetted;                     //判断当前波长是否有效（即当前波长是否测量到数据）
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public SOLA_EVENTS_TABLE[] WaveEventTable;
        //判断当前多波段测试模式(比如1310波长返回多维数组，而1550波长正常模式，采用单波段)
        public SOLA_EVENTS_TABLE EventTable;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public float[] TotalReturnLoss;                //光纤整体回波损耗
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public float[] LinkLoss;                       //光纤整体损耗
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOLA_EVENTS_TABLE
    {
        /// <summary>
        /// This fixed capacity of 500 makes each table a large block. Only iEventsNumber entries
        /// are meaningful, and iEventsNumber must not exceed 500.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 500)]
        public SOLA_EVENTS_INFO[] EventsInfo;    //事件节点信息          
        public int iEventsStart;            // 事件节点数组起始偏差（主要用于表示还有多少个事件节点没有被取走，一般是用于动态加载事件节点）		
        /// <summary>
        /// This is the count of valid entries in EventsInfo; entries past this count keep whatever
        /// was in the buffer.
        /// </summary>
        public int iEventsNumber;           // 事件节点总数		
        public int iLaunchFiberIndex;       // 入端光纤起始事件节点编号		
        public int iRecvFiberIndex;        // 收端光纤起始事件节点编号		
        public float fLaunchFiberPosition;  // 入端光纤长度		
        public float fRecvFiberPosition;   // 收端光纤长度（光纤首端到TAIL 的长度）
    }



    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOLA_EVENTS_INFO
    {
        public int iBegin;              // 该事件开始处的相对位置
        public int iEnd;                // 该事件结束处的相对位置
        public int iStyle;              // 事件类型
        public int iPulse;              // 测试脉宽
        public float fLoss;             // 损耗
        public float fDelta;            // delta 损耗
        public float fReflect;          // 反射值
        public int iContinueLength;     // 连续光纤长度
        public float fAttenuation;      // 衰减值
        public float fContinueAttenuation; // 维持衰减
        public float fTotalLoss;        // 整体事件节点总损耗
        public float fEventsPosition;   // 事件节点的位置
        public float fEventsEndPosition;// 事件节点尾端的位置
        public float fEventReturnLoss;  // 事件节点的回波损耗
        /// <summary>
        /// The declared type must keep the width of an int on the native side; a different
        /// underlying enum type would change the record size.
        /// </summary>
        public WAVE_SYMBOL iWaveSymbol; // 事件节点宽立波标示，1:事件节点是宽立波，-1：不是宽立波
        public int iSmallReflectFlag;   // 微反射事件节点标识
        public int iSmallLossFlag;      // 微损耗事件节点标识

    }

    /// <summary>
    /// Structs in the SOR family hold strings and unsized arrays, so they cannot be blitted as a
    /// whole; a field-by-field reader or writer must fill them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SOR_BlockInfo
    { 
        public string strBlockID;
        public UInt16 usRevisionNo;
        public int iBlockSize;
    };

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOR_GEN
    { 
        public string strGeneralID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] bLanguageCode;
        public string strCableID;
        public string strFiberID;
        public Int16 sFiberType;
        public Int16 sNominalWavelength;
        public string strOriginatingLocation;
        public string strTerminatingLocation;
        public  string strCableCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] bCurDataFlag;
        public Int32 iUserOffset;
        public Int32 iUserOffsetDis;
        public string strOperator;
        public string strComment;
    };

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOR_FXD_WINDOW
    { 
        public int iWC1;
        public int iWC2;
        public int iWC3;
        public int iWC4;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOR_FXD
    { 
        public string strFixedID;
        public UInt32 uiDateTimeStamp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] bDistanceUints;
        public Int16 sActualWavelength;
        public Int32 iAcqOffset;
        public Int32 iAcqOffsetDis;
        public Int16 sPulseWidthsUsedTotalNum;
        /// <summary>
        /// This array has no MarshalAs size. Its length should be sPulseWidthsUsedTotalNum, and
        /// iDataSpacing and iDataPointsNum follow it with one entry per pulse width.
        /// </summary>
        public Int16[] sPulseWidthsUsed;
        public Int32[] iDataSpacing;
        public Int32[] iDataPointsNum;
        public Int32 iGroupIndex;
        public Int32 sBackscatterCoef;
        public Int32 iAveragesNum;
        public UInt16 usAverageTime;
        public Int32 iAcqRange;
        public Int32 iAcqRangeDis;
        public Int32 iFrontPanelOffset;
        public UInt16 usNoiseFloorLevel;
        public Int16 sNoiseFloorScaleFactor;
        public UInt16 usPowerOffsetFirstPoint;
        public UInt16 usLossThreshold;
        public UInt16 usReflectanceThreshold;
        public UInt16 usEndofFiberThreshold;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] bTraceType;
        public SOR_FXD_WINDOW pWndCoordinate;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOR_LNK
    {
        public string strLinkID;
        public Int16 sLandmarksTotalNum;
        /// <summary>
        /// The length should equal sLandmarksTotalNum.
        /// </summary>
        public SOR_LNK_LANDMARKINFO[] pLandmarkInfo;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOR_EVT_POSITION
    { 
        public Int32 iStartPosition;
        public Int32 iFinishPosition;
    }


    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOR_EVT_INFO
    {
        public Int16 sEventNum;                    //事件节点数目
        public Int32 iEventPropagationTime;        //事件节点传播时间
        public Int16 sAttenuationCoef;             //连续光纤的衰减系数
        public Int16 sEventLoss;                   //事件节点损耗
        public Int32 iEventReflectance;            //事件节点的反射值
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] bEventCode;                  //事件节点类型代码
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] bLossMeasurementTech;        //损耗测量方法
        public int iMarkerLoca1;                   //事件节点的位置 in sectors
        public int iMarkerLoca2;                   //事件节点损耗测试游标的起始位置 in sectors
        public int iMarkerLoca3;                   //事件节点损耗测试游标的终止位置 in sectors
        public int iMarkerLoca4;                   //事件节点反射值测试游标的起始位置 in sectors
        public int iMarkerLoca5;                   //事件节点反射值测试游标的终止位置 in sectors
        public string strComment;                  //注释项
   };

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOR_EVT 
    { 
        public string strEventID;
        public Int16 sKeyEventTotalNum;
        /// <summary>
        /// The length should equal sKeyEventTotalNum.
        /// </summary>
        public SOR_EVT_INFO[] pKeyEventInfo;
        public Int32 iEndtoEndLoss;
        public SOR_EVT_POSITION  pETEMarkerPos;
        public UInt16 usOpticalReturnLoss;
        public SOR_EVT_POSITION pORLMarkerPos;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOR_DAT_SCALEFACTORINFO
    { 
        public Int32 iDataPointsUsingSFTotalNum;
        public Int16 sScaleFactor;
        /// <summary>
        /// The length should equal iDataPointsUsingSFTotalNum for this scale factor block.
        /// </summary>
        public ushort[] usDSFni;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOR_DAT
    {
        public string strDataPointsID;
        public Int32 iDataPointsTotalNum;
        public Int16 sScaleFactorsUsedTotalNum;
        /// <summary>
        /// The length should equal sScaleFactorsUsedTotalNum.
        /// </summary>
        public SOR_DAT_SCALEFACTORINFO[] pScaleFactorInfo;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOR_CHK
    {
        public string strCheckSumID;
        public UInt16 usCheckSum;
    }

    /// <summary>
    /// The field order follows the block order of the trace file: map, general, supplier, fixed,
    /// key events, link, data points, special, checksum.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SORFILE
    {
        public SOR_MAP Map;
        public SOR_GEN GeneralParams;
        public SOR_SUP SupplierParams;
        public SOR_FXD FixedParams;
        public SOR_EVT KeyEvents;
        public SOR_LNK LinkParams;
        public SOR_DAT DataPoints;
        public SOR_SPC SpecialPro;
        public SOR_CHK CheckSum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SET_PARAMETERS
    {
        public float fLossThreshold;
        public float fReflectThreshold;
        public float fFiberEndThreshold;
        public Int32 iLightSpeed;
        public float fRefractiveIndex;
        public float fBackScattering;
        /// <summary>
        /// The name carries an integer prefix, but the field is a float; a matching native field
        /// must also be a four-byte float.
        /// </summary>
        public float iSampleRating;
        public float fExcessLength;
        public Int32 iwavelength; 
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PIC_INFO
    {
        /// <summary>
        /// Each array has three slots, one per wavelength slot as in SOLA_EVENTS.
        /// </summary>
        public Int32 style;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Int32[] bjoinLoss;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Int32[] bconnectorLoss;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Int32[] bconnectorReflect;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Int32[] bsplitterLoss2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Int32[] bsplitterLoss4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Int32[] bsplitterLoss8;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Int32[] bsplitterLoss16;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Int32[] bsplitterLoss32;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Int32[] bsplitterLoss64;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Int32[] bsplitterLoss128;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Int32[] bspectraReflect;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PIC_RESULT
    {
        /// <summary>
        /// The 500 slots line up with the 500 event slots of SOLA_EVENTS_TABLE, so index i here
        /// describes event i.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 500)]
        public PIC_INFO[] picInfo;
    }
}
