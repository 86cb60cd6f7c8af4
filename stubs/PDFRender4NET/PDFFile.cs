// Replacement for the O2S PDFRender4NET PDF renderer (not to be had here): only the members the
// program calls. Rendering is handed to Docnet.Core (PDFium).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;
using O2S.Components.PDFRender4NET.Printing;

namespace O2S.Components.PDFRender4NET
{
    public class PDFFile : IDisposable
    {
        private readonly string path;

        private PDFFile(string path)
        {
            this.path = path;
            using (var reader = DocLib.Instance.GetDocReader(path, new PageDimensions(1.0)))
            {
                PageCount = reader.GetPageCount();
            }
        }

        public int PageCount { get; private set; }

        public static PDFFile Open(string path)
        {
            return new PDFFile(path);
        }

        // pageIndex is 0-based; the page (or only its annotations) is drawn on white at the given resolution.
        public Bitmap GetPageImage(int pageIndex, double dpi, PDFPrintContent content)
        {
            using (var reader = DocLib.Instance.GetDocReader(path, new PageDimensions(dpi / 72.0)))
            using (var page = reader.GetPageReader(pageIndex))
            {
                int width = page.GetPageWidth();
                int height = page.GetPageHeight();
                byte[] bgra = page.GetImage(RenderFlags.RenderAnnotations);
                if (content == PDFPrintContent.OnlyAnnotations)
                {
                    // What the annotations add: the pixels that differ from the page drawn without them.
                    byte[] document = page.GetImage((RenderFlags)0);
                    for (int i = 0; i < bgra.Length; i += 4)
                    {
                        if (BitConverter.ToInt32(bgra, i) == BitConverter.ToInt32(document, i))
                        {
                            bgra[i + 3] = 0;
                        }
                    }
                }
                using (Bitmap raw = new Bitmap(width, height, PixelFormat.Format32bppArgb))
                {
                    BitmapData data = raw.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                    for (int y = 0; y < height; y++)
                    {
                        Marshal.Copy(bgra, y * width * 4, data.Scan0 + y * data.Stride, width * 4);
                    }
                    raw.UnlockBits(data);
                    Bitmap result = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                    result.SetResolution((float)dpi, (float)dpi);
                    using (Graphics g = Graphics.FromImage(result))
                    {
                        g.Clear(Color.White);
                        g.DrawImage(raw, 0, 0, width, height);
                    }
                    return result;
                }
            }
        }

        public void Dispose()
        {
        }
    }
}

namespace O2S.Components.PDFRender4NET.Printing
{
    public enum PDFPrintContent
    {
        DocumentAndAnnotations,
        OnlyAnnotations
    }
}
