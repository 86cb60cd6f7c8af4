/*
 * Declares byte-packed sequential structures for SOR records (a landmark entry, the map with its
 * block list, and the special and supplier records) and a user settings aggregate. Wavelength
 * channel codes, Win32 window style flags, z-order positions and three event delegate types sit
 * alongside them.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data;

namespace F210_
{
    /// <summary>
    /// Pack = 1 drops alignment padding, so sLandmarkNum, bLandmarkCode and iLandmarkLocation land
    /// at offsets 0, 2 and 4 when marshaled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
   public struct SOR_LNK_LANDMARKINFO
    {
        public Int16 sLandmarkNum;
        /// <summary>
        /// ByValArray with SizeConst = 2 embeds the two bytes inline in the marshaled layout rather
        /// than as a reference.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public Byte[] bLandmarkCode ;
        public Int32 iLandmarkLocation;
        public Int16 sRelatedEventNum;
        public Int32 iGpsLongitude;
        public Int32 iGpsLatitude;
        public Int16 sFiberCorrectionFactor;
        public Int32 iSheathMarkerEnteringLandmark;
        public Int32 iSheathMarkerLeavingLandmark;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public Byte[] bUintsOfSML ;
        public Int16 sModeFieldDiameterLeavingLandmark;
        public string strComment;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOR_MAP
    {
        public string strMapID;
        public UInt16 usRevisionNo;
        public Int32 iMapSize;
        public Int16 sBlockNum;
        public SOR_BlockInfo [] pBlockInfo;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOR_SPC
    {
        public string strSpecialID;
        public string strUserDefine;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOR_SUP
    {
        public string strSupplierID;
        public string strSupplierName;
        public string strMainframeID;
        public string strMainframeSerNum;
        public string strOpticalModuleID;
        public string strOpticalModuleSerNum;
        public string strSoftwareRevision;
        public string strOther;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct USER_SETTING_STRUCT
    {
 
        public  CABLE_SETTING cableSetting;//线缆信息
        public  LINK_PASS_SETTING linkSetting;//链路合格标准
        public  ELEMENT_PASS_SETTING elementSetting;//元素合格标准
    }
    /// <summary>
    /// Single wavelengths take 0 to 2, matching the channel codes noted at the end. Pairs start at
    /// 10 and ALL is 100, so a value below 10 names one channel.
    /// </summary>
    public enum WAVE_SYMBOL
    {
        ENUM_WAVE_SYMBOL_1310 ,
        ENUM_WAVE_SYMBOL_1550 ,
        ENUM_WAVE_SYMBOL_1625 ,
 

        ENUM_WAVE_SYMBOL_1310_1550 = 10,
        ENUM_WAVE_SYMBOL_1310_1625 = 11,
        ENUM_WAVE_SYMBOL_1550_1625 = 12,

        ENUM_WAVE_SYMBOL_ALL = 100
        //if the value == $00, then the channel is 1310nm ;
        //if the value == $01, then the channel is 1550 nm ;
        //if the value == $02, then the channel is 1625nm ;
    }

    /// <summary>
    /// The enum is based on long so the 0x80000000 popup bit stays a positive value.
    /// </summary>
    public enum WindowStyles : long
    {
        WS_OVERLAPPED = 0x00000000L,
        WS_POPUP = 0x80000000L,
        WS_CHILD = 0x40000000L,
        WS_MINIMIZE = 0x20000000L,
        WS_VISIBLE = 0x10000000L,
        WS_DISABLED = 0x08000000L,
        WS_CLIPSIBLINGS = 0x04000000L,
        WS_CLIPCHILDREN = 0x02000000L,
        WS_MAXIMIZE = 0x01000000L,
        WS_CAPTION = 0x00C00000L,     /* WS_BORDER | WS_DLGFRAME  */
        WS_BORDER = 0x00800000L,
        WS_DLGFRAME = 0x00400000L,
        WS_VSCROLL = 0x00200000L,
        WS_HSCROLL = 0x00100000L,
        WS_SYSMENU = 0x00080000L,
        WS_THICKFRAME = 0x00040000L,
        WS_GROUP = 0x00020000L,
        WS_TABSTOP = 0x00010000L,

        /// <summary>
        /// These reuse the bits of WS_GROUP and WS_TABSTOP, so each pair compares equal and
        /// ToString may report either name.
        /// </summary>
        WS_MINIMIZEBOX = 0x00020000L,
        WS_MAXIMIZEBOX = 0x00010000L,
        WS_TILED = WS_OVERLAPPED,
        WS_ICONIC = WS_MINIMIZE,
        WS_SIZEBOX = WS_THICKFRAME,
        /// <summary>
        /// This works out to 0x80000000 | 0x00800000 | 0x00080000 = 0x80880000.
        /// </summary>
        WS_POPUPWINDOW = WS_POPUP | WS_BORDER | WS_SYSMENU,
        /// <summary>
        /// This works out to 0x00C00000 | 0x00080000 | 0x00040000 | 0x00020000 | 0x00010000 =
        /// 0x00CF0000, since WS_OVERLAPPED adds no bits.
        /// </summary>
        WS_OVERLAPPEDWINDOW = WS_OVERLAPPED | WS_CAPTION | WS_SYSMENU | WS_THICKFRAME | WS_MINIMIZEBOX | WS_MAXIMIZEBOX,
        WS_TILEDWINDOW = WS_OVERLAPPEDWINDOW,
        WS_CHILDWINDOW = (WS_CHILD),
    }
    /// <summary>
    /// The values match the special insert-after handles Win32 defines for SetWindowPos, so -1 and
    /// -2 are the topmost and not-topmost markers.
    /// </summary>
    public enum ZOrderPos
    {
        HWND_TOP = 0,
        HWND_BOTTOM = 1,
        HWND_TOPMOST = -1,
        HWND_NOTOPMOST = -2,
    }

    public delegate void SendDockPanelWidthHandler(int ScreenWidth);
    public delegate void SendUnitHandler();
    public delegate void SendLanguageHandler(string language, DataTable dt);

}
