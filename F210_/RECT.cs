using System.Runtime.InteropServices;

namespace F210_
{
    /// <summary>
    /// Win32 RECT
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        /// <summary>
        /// Field order must stay left, top, right, bottom, so the sequential layout matches the
        /// Win32 RECT.
        /// </summary>
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
