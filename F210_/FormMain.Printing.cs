using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.IO.Ports;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using O2S.Components.PDFRender4NET;
using O2S.Components.PDFRender4NET.Printing;
using ZedGraph;

namespace F210_
{
    public partial class FormMain : Form
    {
        // Pages the last run of the print document produced.
        private int previewPageCount = 0;

        private void myLabel_Click(object sender, EventArgs e)
        {
            // Moves the preview one page back, floored at the first page.
            PrintPreviewControl preview = this.printPreviewDialog.PrintPreviewControl;
            preview.StartPage = preview.StartPage > 0 ? preview.StartPage - 1 : 0;
        }

        private void toolStripbtnPrintPreview_Click(object sender, EventArgs e)
        {
            // Tag value 1 and a gray menu item both mark preview as unavailable; either one
            // suppresses the dialog.
            if (Convert.ToInt32(this.toolStripbtnPrintPreview.Tag) != 1 && this.D打印预览ToolStripMenuItem.ForeColor != Color.Gray)
            {
                this.printPreviewDialog.Text = "Print preview";
                // Under .NET the dialog's own ToolStrip is Controls[1]; Mono builds the dialog
                // with a ToolBar instead, so there the buttons go on a ToolStrip of our own.
                ToolStrip content = this.printPreviewDialog.Controls.OfType<ToolStrip>().FirstOrDefault();
                if (content == null)
                {
                    content = MonoPreviewToolStrip();
                }
                else if (!content.Items.ContainsKey("Next page"))
                {
                    // Toolbar items are addressed by position in the preview dialog's own
                    // ToolStrip; items 3-8 are hidden and 10-11 hold a page counter kept hidden.
                    content.Items[0].Click += new EventHandler(this.PrintClick);
                    content.Items[0].Text = "Print";
                    content.Items[1].Text = "Zoom";
                    content.Items[3].Text = "One page";
                    content.Items[4].Text = "Two page";
                    content.Items[5].Text = "Three page";
                    content.Items[6].Text = "Four page";
                    content.Items[7].Text = "Six page";
                    content.Items[9].Text = "Close";
                    content.Items[11].Text = "Page";
                    content.Items[10].Visible = false;
                    content.Items[11].Visible = false;
                    content.Items[3].Visible = false;
                    content.Items[4].Visible = false;
                    content.Items[5].Visible = false;
                    content.Items[6].Visible = false;
                    content.Items[7].Visible = false;
                    content.Items[8].Visible = false;
                }
                // The Print handler and the Previous/Next buttons are added on the first
                // opening only.
                if (!content.Items.ContainsKey("Next page"))
                {
                    ToolStripButton item = new ToolStripButton();
                    item.Text = "Previous page";
                    item.Name = "Previous page";
                    item.Click += new EventHandler(this.myLabel_Click);
                    ToolStripButton value = new ToolStripButton();
                    value.Text = "Next page";
                    value.Name = "Next page";
                    value.Click += new EventHandler(this.myLabel1_Click);
                    content.Items.Add(item);
                    content.Items.Add(value);
                    // Counts the pages of each run, so Next page stops at the last one.
                    this.printDocument.BeginPrint += (s, a) => previewPageCount = 0;
                    this.printDocument.PrintPage += (s, a) => previewPageCount++;
                }
                // Every preview starts at its first page.
                this.printPreviewDialog.PrintPreviewControl.StartPage = 0;
                this.printPreviewDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Mono's preview dialog has a ToolBar whose Print button prints nothing. Its page layout
        /// buttons are hidden as on .NET, and a ToolStrip with a Print button that prints the
        /// document (as .NET's own does) is added above the preview.
        /// </summary>
        private ToolStrip MonoPreviewToolStrip()
        {
            ToolBar bar = this.printPreviewDialog.Controls.OfType<ToolBar>().First();
            for (int i = 0; i < bar.Buttons.Count; i++)
            {
                bar.Buttons[i].Visible = i == 1;
            }
            // Its page counter is hidden too; Close stays.
            foreach (Control c in bar.Controls)
            {
                c.Visible = c is Button;
            }
            // Mono counts rows from 0 (its own One page button sets 0), so one page is shown.
            this.printPreviewDialog.PrintPreviewControl.Rows = 0;
            ToolStrip content = new ToolStrip();
            content.Dock = DockStyle.Top;
            ToolStripItem print = content.Items.Add("Print");
            print.Click += (s, a) =>
            {
                // Mono's preview leaves its own controller on the document.
                this.printDocument.PrintController = NewPrintController();
                this.printDocument.Print();
            };
            print.Click += new EventHandler(this.PrintClick);
            this.printPreviewDialog.Controls.Add(content);
            return content;
        }

        private void D打印ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.D打印ToolStripMenuItem.ForeColor != Color.Gray)
            {
                if (this.printDialog.ShowDialog() == DialogResult.OK)
                {
                    // The document is assigned only after the dialog closes, so printer choices
                    // made in it apply through the shared PrinterSettings.
                    this.printDialog.Document = this.printDocument;
                    // StandardPrintController prints without showing the progress dialog.
                    this.printDocument.PrintController = NewPrintController();
                    this.printDocument.Print();
                }
            }
        }

        private void toolStripbtnPrint_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(this.toolStripbtnPrint.Tag) != 1)
            {
                if (this.printDialog.ShowDialog() == DialogResult.OK)
                {
                    this.printDialog.Document = this.printDocument;
                    this.printDocument.PrintController = NewPrintController();
                    this.printDocument.Print();
                }
            }
        }

        /// <summary>
        /// StandardPrintController, except under Mono: its PostScript output (libgdiplus) places
        /// text at the page coordinates taken as points, away from the lines and images, so there
        /// each page is drawn on a bitmap (200 pixels an inch) that is printed whole.
        /// </summary>
        private static PrintController NewPrintController()
        {
            return Type.GetType("Mono.Runtime") == null ? new StandardPrintController() : new BitmapPagePrintController();
        }

        private class BitmapPagePrintController : PrintController
        {
            private readonly StandardPrintController printer = new StandardPrintController();
            private Graphics printerGraphics;
            private Bitmap page;

            public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
            {
                // Printing to a file writes PostScript to PrintFileName; where the print dialog
                // leaves it empty, the name is asked for here (Windows asks for it itself).
                PrinterSettings settings = document.PrinterSettings;
                if (settings.PrintToFile && string.IsNullOrEmpty(settings.PrintFileName))
                {
                    using (SaveFileDialog dialog = new SaveFileDialog())
                    {
                        dialog.Filter = "PostScript (*.ps)|*.ps";
                        if (dialog.ShowDialog() != DialogResult.OK)
                        {
                            e.Cancel = true;
                            return;
                        }
                        settings.PrintFileName = dialog.FileName;
                    }
                }
                printer.OnStartPrint(document, e);
            }

            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                printerGraphics = printer.OnStartPage(document, e);
                page = new Bitmap(e.PageBounds.Width * 2, e.PageBounds.Height * 2);
                // Drawn in hundredths of an inch, the unit of a printer's page, at twice the size.
                page.SetResolution(100, 100);
                Graphics g = Graphics.FromImage(page);
                g.Clear(Color.White);
                g.ScaleTransform(2, 2);
                return g;
            }

            public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
            {
                e.Graphics.Dispose();
                printerGraphics.DrawImage(page, e.PageBounds);
                // The page is written when it ends, so the bitmap is kept until then.
                printer.OnEndPage(document, e);
                page.Dispose();
            }

            public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
            {
                printer.OnEndPrint(document, e);
            }
        }

        private string ConvertToLongTimeString(int isecond)
        {
            // Hours are not wrapped at 24; 90061 seconds gives "25:01:01". Negative input yields
            // negative fields.
            string str = (isecond / 3600).ToString("00") + ":";
            isecond %= 3600;
            str = str + (isecond / 60).ToString("00") + ":";
            isecond %= 60;
            return (str + isecond.ToString("00"));
        }

        /// <summary>
        /// Returns null instead of throwing when the bitmap cannot be created or drawn, e.g. for
        /// non-positive sizes; callers must check for null.
        /// </summary>
        private Bitmap KiResizeImage(Bitmap bmp, int newW, int newH)
        {
            Bitmap image;
            try
            {
                Bitmap image2 = new Bitmap(newW, newH);
                Graphics graphics = Graphics.FromImage(image2);
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(bmp, new Rectangle(0, 0, newW, newH), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                graphics.Dispose();
                image = image2;
            }
            catch
            {
                image = null;
            }
            return image;
        }

        private string StrExtension(string str, int len)
        {
            // Width is measured in bytes of the system ANSI code page, so double-byte characters
            // count twice; strings already at or over len come back unchanged.
            int byteCount = Encoding.Default.GetByteCount(str);
            for (len -= byteCount; len-- > 0; )
            {
                str = str + " ";
            }
            return str;
        }

        /// <summary>
        /// Canvas adds 70 px for the Y axis on the left and 30 px for the X axis below; the trace
        /// is drawn at x = 60, the X axis at x = 59 and y = height.
        /// </summary>
        private Image getImage(int width, int height)
        {
            Bitmap image = new Bitmap(width + 70, height + 30);
            Graphics graphics = Graphics.FromImage(image);
            graphics.FillRectangle(Brushes.White, 0, 0, width + 70, height + 30);
            // Axes are made 10 px longer than the trace area so end labels fit.
            graphics.DrawImage(this.frmWave.MultWaveXPrint(this.sorList[this.frmWave.sorName], width + 10, 30, 9f), 0x3b, height);
            graphics.DrawImage(this.frmWave.MultWaveYPrint(this.sorList[this.frmWave.sorName], 50, height + 10, 9f, false), 0, 0);
            graphics.DrawImage(this.frmWave.GetImage(width, height, SetConfig.Instance.PrintConfig.bPrintColor), 60, 0);
            return image;
        }

        private Image getImage(SOR_STRUCT sor, int width, int height)
        {
            Bitmap image = new Bitmap(width + 70, height + 30);
            Graphics graphics = Graphics.FromImage(image);
            graphics.FillRectangle(Brushes.White, 0, 0, width + 70, height + 30);
            // Same layout as the overload above, but for a given trace and with the axis extension
            // taken from VERTRES.
            graphics.DrawImage(this.frmWave.MultWaveXPrint(sor, width + VERTRES, 30, 9f), 0x3b, height);
            graphics.DrawImage(this.frmWave.MultWaveYPrint(sor, 50, height + VERTRES, 9f, false), 0, 0);
            graphics.DrawImage(this.frmWave.ImagePrintMult(sor, width, height), 60, 0);
            return image;
        }


        public static void ConvertPDF2Image(string pdfInputPath, string imageOutputPath, string imageName, int startPageNum, int endPageNum, ImageFormat imageFormat)
        {
            PDFFile file = PDFFile.Open(pdfInputPath);
            if (!Directory.Exists(imageOutputPath))
            {
                Directory.CreateDirectory(imageOutputPath);
            }
            // Page numbers are 1-based; a start below 1 is raised to 1, an end past the last page
            // is lowered to PageCount, and reversed bounds are swapped.
            if (startPageNum <= 0)
            {
                startPageNum = 1;
            }
            if (endPageNum > file.PageCount)
            {
                endPageNum = file.PageCount;
            }
            if (startPageNum > endPageNum)
            {
                int num = startPageNum;
                startPageNum = endPageNum;
                endPageNum = num;
            }
            for (int i = startPageNum; i <= endPageNum; i++)
            {
                // Renders at 200 dpi; the library takes a 0-based page index.
                Bitmap pageImage = file.GetPageImage(i - 1, 200.0, PDFPrintContent.DocumentAndAnnotations);
                // Output path is plain concatenation, so imageOutputPath must end with a
                // separator; files are named imageName plus page number and format name.
                pageImage.Save(imageOutputPath + imageName + i.ToString() + "." + imageFormat.ToString(), imageFormat);
                pageImage.Dispose();
            }
            file.Dispose();
        }
    }
}
