using System.Drawing;
using System.IO;
using System.Reflection;

namespace F210_.Properties
{
    /// <summary>
    /// 程序用到的位图。图片是 Properties/Images 下作为嵌入资源的 PNG（现为占位图）。
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Each property access builds a new Bitmap, which the caller owns. The stream is not
        /// disposed, because a GDI+ bitmap made from a stream needs that stream for its whole
        /// lifetime.
        /// </summary>
        private static Bitmap GetBitmap(string name)
        {
            // The resource name is the namespace, the folder path and the file name joined by
            // dots. After a rename or move, GetManifestResourceStream returns null and the Bitmap
            // constructor throws.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("F210_.Properties.Images." + name + ".png");
            return new Bitmap(stream);
        }

        /// <summary>
        /// Each property name must match its PNG file name exactly, including case, or loading
        /// fails.
        /// </summary>
        internal static Bitmap ClearMark2 { get { return GetBitmap("ClearMark2"); } }
        internal static Bitmap ClearTrace2 { get { return GetBitmap("ClearTrace2"); } }
        internal static Bitmap Four1 { get { return GetBitmap("Four1"); } }
        internal static Bitmap Four2 { get { return GetBitmap("Four2"); } }
        internal static Bitmap LNK2 { get { return GetBitmap("LNK2"); } }
        internal static Bitmap LNK3 { get { return GetBitmap("LNK3"); } }
        internal static Bitmap LSA2 { get { return GetBitmap("LSA2"); } }
        internal static Bitmap Mark11 { get { return GetBitmap("Mark11"); } }
        internal static Bitmap Mark12 { get { return GetBitmap("Mark12"); } }
        internal static Bitmap Mark21 { get { return GetBitmap("Mark21"); } }
        internal static Bitmap Mark22 { get { return GetBitmap("Mark22"); } }
        internal static Bitmap Mark31 { get { return GetBitmap("Mark31"); } }
        internal static Bitmap Mark32 { get { return GetBitmap("Mark32"); } }
        internal static Bitmap Mark41 { get { return GetBitmap("Mark41"); } }
        internal static Bitmap Mark42 { get { return GetBitmap("Mark42"); } }
        internal static Bitmap SFT2 { get { return GetBitmap("SFT2"); } }
        internal static Bitmap SFT3 { get { return GetBitmap("SFT3"); } }
        internal static Bitmap TPA2 { get { return GetBitmap("TPA2"); } }
        internal static Bitmap Two1 { get { return GetBitmap("Two1"); } }
        internal static Bitmap Two2 { get { return GetBitmap("Two2"); } }
        /// <summary>
        /// C# names cannot start with a digit, so these names begin with an underscore, and the
        /// file names carry that same underscore.
        /// </summary>
        internal static Bitmap _1 { get { return GetBitmap("_1"); } }
        internal static Bitmap _10 { get { return GetBitmap("_10"); } }
        internal static Bitmap _10_p { get { return GetBitmap("_10_p"); } }
        internal static Bitmap _1_p { get { return GetBitmap("_1_p"); } }
        internal static Bitmap _2 { get { return GetBitmap("_2"); } }
        internal static Bitmap _2_b { get { return GetBitmap("_2_b"); } }
        internal static Bitmap _2_p { get { return GetBitmap("_2_p"); } }
        internal static Bitmap _3 { get { return GetBitmap("_3"); } }
        internal static Bitmap _3_b { get { return GetBitmap("_3_b"); } }
        internal static Bitmap _3_p { get { return GetBitmap("_3_p"); } }
        internal static Bitmap _4 { get { return GetBitmap("_4"); } }
        internal static Bitmap _4_b { get { return GetBitmap("_4_b"); } }
        internal static Bitmap _4_p { get { return GetBitmap("_4_p"); } }
        internal static Bitmap _5 { get { return GetBitmap("_5"); } }
        internal static Bitmap _5_b { get { return GetBitmap("_5_b"); } }
        internal static Bitmap _5_p { get { return GetBitmap("_5_p"); } }
        internal static Bitmap _6 { get { return GetBitmap("_6"); } }
        internal static Bitmap _6_b { get { return GetBitmap("_6_b"); } }
        internal static Bitmap _6_p { get { return GetBitmap("_6_p"); } }
        internal static Bitmap _7 { get { return GetBitmap("_7"); } }
        internal static Bitmap _7_b { get { return GetBitmap("_7_b"); } }
        internal static Bitmap _7_p { get { return GetBitmap("_7_p"); } }
        internal static Bitmap _8 { get { return GetBitmap("_8"); } }
        internal static Bitmap _8_b { get { return GetBitmap("_8_b"); } }
        internal static Bitmap _8_p { get { return GetBitmap("_8_p"); } }
        internal static Bitmap _9 { get { return GetBitmap("_9"); } }
        internal static Bitmap _9_b { get { return GetBitmap("_9_b"); } }
        internal static Bitmap _9_p { get { return GetBitmap("_9_p"); } }
    }
}
