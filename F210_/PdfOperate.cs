using System;
using System.Data;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace F210_
{
    /// <summary>
    /// PDF 报告输出 (iTextSharp): A4 document, one current phrase that the next cell receives.
    /// </summary>
    public class PdfOperate : IDisposable
    {
        private Document document;
        private PdfWriter writer;
        private BaseFont baseFont;
        private Phrase phrase;
        private string language;
        private bool pass;
        private DataTable languageDt;

        public PdfOperate(float marginLeft, float marginRight, float marginTop, float marginBottom)
        {
            document = new Document(PageSize.A4, marginLeft, marginRight, marginTop, marginBottom);
        }

        public float PageSizeWidth
        {
            get { return document.PageSize.Width; }
        }

        public void setLanguage(string language)
        {
            this.language = language;
        }

        // pass: the report's verdict, printed at the top right of every page
        public void OpenDocument(string path, bool pass, DataTable dt)
        {
            this.pass = pass;
            this.languageDt = dt;
            // FileMode.Create overwrites an existing file of the same name.
            writer = PdfWriter.GetInstance(document, new FileStream(path, FileMode.Create));
            // The page event is attached before Open, so the first page also gets the verdict.
            writer.PageEvent = new VerdictHeader(this);
            document.Open();
        }

        // 字体; a font file that is not there is replaced by one the machine has
        public void SetBaseFont(string fontPath)
        {
            if (!File.Exists(fontPath))
            {
                fontPath = FindSystemFont();
            }
            // With no font file found, Helvetica with WinAnsi is used, and it cannot show
            // characters outside that code page. A found file is embedded with Identity-H, so any
            // glyph it has can be shown.
            baseFont = fontPath == null
                ? BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED)
                : BaseFont.CreateFont(fontPath, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
        }

        public static string FindSystemFont()
        {
            // Names are tried in order across all folders, so an earlier name in any folder wins
            // over a later one. An empty or missing folder is skipped, and subfolders are
            // searched.
            string[] dirs = { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts", "/usr/local/share/fonts" };
            string[] names = { "ARIALUNI.TTF", "arialuni.ttf", "DejaVuSans.ttf", "arial.ttf", "Arial.ttf" };
            foreach (string name in names)
            {
                foreach (string dir in dirs)
                {
                    if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
                    {
                        string[] found = Directory.GetFiles(dir, name, SearchOption.AllDirectories);
                        if (found.Length > 0)
                        {
                            return found[0];
                        }
                    }
                }
            }
            return null;
        }

        public void setPhrase(string text, int fontSize, bool bold)
        {
            if (baseFont == null)
            {
                // File.Exists("") is false, so this goes straight to the system font search.
                SetBaseFont("");
            }
            phrase = new Phrase(text, new Font(baseFont, fontSize, bold ? Font.BOLD : Font.NORMAL));
        }

        // 标题单元格: border is a Rectangle border mask (2 = bottom line)
        public void AddPdfCell(PdfPTable table, int border)
        {
            // Every cell takes the current phrase: setPhrase must come first, or the previous text
            // is repeated.
            PdfPCell cell = new PdfPCell(phrase);
            cell.Border = border;
            cell.PaddingBottom = 4;
            table.AddCell(cell);
        }

        public void AddPdfCell(PdfPTable table, int horizontalAlignment, int borderWidth)
        {
            SetPdfCell(table, horizontalAlignment, borderWidth, 1, 1, null);
        }

        public void AddPdfCell(PdfPTable table, int horizontalAlignment, int colspan, int borderWidth)
        {
            PdfPCell cell = new PdfPCell(phrase);
            cell.HorizontalAlignment = horizontalAlignment;
            cell.Colspan = colspan;
            cell.BorderWidth = borderWidth;
            // A zero width also clears the border mask, so no line is drawn.
            if (borderWidth == 0)
            {
                cell.Border = Rectangle.NO_BORDER;
            }
            table.AddCell(cell);
        }

        public void SetPdfCell(PdfPTable table, int horizontalAlignment, int borderWidth, int rowspan, int colspan, BaseColor backgroundColor)
        {
            PdfPCell cell = new PdfPCell(phrase);
            cell.HorizontalAlignment = horizontalAlignment;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.BorderWidth = borderWidth;
            cell.Rowspan = rowspan;
            cell.Colspan = colspan;
            if (backgroundColor != null)
            {
                cell.BackgroundColor = backgroundColor;
            }
            table.AddCell(cell);
        }

        public void AddPdfTable(PdfPTable table, float totalWidth, bool lockedWidth, int horizontalAlignment)
        {
            table.TotalWidth = totalWidth;
            table.LockedWidth = lockedWidth;
            table.HorizontalAlignment = horizontalAlignment;
            document.Add(table);
        }

        public void AddParagraph(string text, int fontSize)
        {
            if (baseFont == null)
            {
                SetBaseFont("");
            }
            document.Add(new Paragraph(text, new Font(baseFont, fontSize)));
        }

        // 图片按给定宽高缩放后加入
        public void AddImage(System.Drawing.Image image, float width, float height)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                Image pdfImage = Image.GetInstance(ms.ToArray());
                // The width and height are applied independently, so the aspect ratio is not kept.
                pdfImage.ScaleAbsolute(width, height);
                document.Add(pdfImage);
            }
        }

        public void NewPage()
        {
            document.NewPage();
        }

        public void CloseDocument()
        {
            // The IsOpen check lets CloseDocument and then Dispose run without closing twice.
            if (document.IsOpen())
            {
                document.Close();
            }
        }

        public void Dispose()
        {
            CloseDocument();
            if (writer != null)
            {
                writer.Close();
                writer = null;
            }
        }

        // 返回 pdf 文件的页数
        public static int GetPageNumber(string path)
        {
            // The reader holds the file open until Close.
            PdfReader reader = new PdfReader(path);
            int pages = reader.NumberOfPages;
            reader.Close();
            return pages;
        }

        private class VerdictHeader : PdfPageEventHelper
        {
            private readonly PdfOperate owner;

            public VerdictHeader(PdfOperate owner)
            {
                this.owner = owner;
            }

            public override void OnEndPage(PdfWriter writer, Document document)
            {
                // If no text has set a font yet, the header falls back to Helvetica.
                Font font = new Font(owner.baseFont ?? BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED),
                    12, Font.BOLD, owner.pass ? new BaseColor(0, 128, 0) : BaseColor.Red);
                // The verdict is right-aligned at the right margin, 30 pt below the top edge; on
                // A4, which is 842 pt high, that is y = 812.
                ColumnText.ShowTextAligned(writer.DirectContent, Element.ALIGN_RIGHT, new Phrase(owner.pass ? "PASS" : "FAIL", font),
                    document.PageSize.Width - document.RightMargin, document.PageSize.Height - 30, 0);
            }
        }
    }
}
