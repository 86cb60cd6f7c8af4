using System.Runtime.InteropServices;

namespace F210_
{
    /// <summary>
    /// 元素合格标准: each array has one slot per wavelength column of the SOLA report
    /// (index 0 = 1310 nm, index 1 = 1550 nm, index 2 = third wavelength), three slots as in SOLA_EVENTS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ELEMENT_PASS_SETTING
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] joinLoss;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] connectorLoss;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] connectorReflect;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] splitterLoss2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] splitterLoss4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] splitterLoss8;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] splitterLoss16;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] splitterLoss32;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] splitterLoss64;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] splitterLoss128;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] spectraReflect;
    }

    /// <summary>
    /// 线缆信息: no member of it is read or written anywhere in the program.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CABLE_SETTING
    {
    }
}
