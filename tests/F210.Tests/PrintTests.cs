using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using F210_;
using Xunit;

namespace F210.Tests
{
    public class PrintTests
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            return type.GetMethod(name, Any, null, Array.ConvertAll(args, a => a.GetType()), null)
                .Invoke(target is Type ? null : target, args);
        }

        // The document's own events, raised in the order PrintDocument.Print raises them, each page
        // drawn on a white A4 bitmap (Mono's Print refuses to start without an installed printer).
        static List<Bitmap> Print(PrintDocument doc)
        {
            var pages = new List<Bitmap>();
            Call(doc, "OnBeginPrint", new PrintEventArgs());
            PrintPageEventArgs e;
            do
            {
                var page = new Bitmap(827, 1169);
                pages.Add(page);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    e = new PrintPageEventArgs(g, new Rectangle(100, 100, 627, 969), new Rectangle(0, 0, 827, 1169), null);
                    Call(doc, "OnPrintPage", e);
                }
            } while (e.HasMorePages && pages.Count < 10);
            return pages;
        }

        // Rows of the page that the event table's grid (the report's blue pen) crosses from side to side.
        static int GridLines(Bitmap page)
        {
            int lines = 0;
            for (int y = 0; y < page.Height; y++)
            {
                int blue = 0;
                for (int x = 0; x < page.Width; x++)
                {
                    Color c = page.GetPixel(x, y);
                    if (c.B > 200 && c.R < 100) blue++;
                }
                if (blue > page.Width / 2) lines++;
            }
            return lines;
        }

        static int DarkPixels(Bitmap page, Rectangle area)
        {
            int dark = 0;
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                    if (page.GetPixel(x, y).GetBrightness() < 0.3f) dark++;
            return dark;
        }

        // The main window with the sample trace opened and shown, printing the current trace.
        static PrintDocument OpenSample(FormMain form, string file)
        {
            Call(typeof(FormMain).Assembly.GetType("F210_.Program"), "LoadConfig");
            SetConfig_Print print = SetConfig.Instance.PrintConfig;
            print.bPrintMultiTraces = false;
            print.bPrintAll = false;
            File.WriteAllBytes(file, SorSample.Build());
            form.Show();
            Call(form, "SaveSorDictionary", file);
            ((Action<int>)typeof(FormMain).GetField("changeDgvSelectedIndex", Any).GetValue(null))(1);
            return (PrintDocument)typeof(FormMain).GetField("printDocument", Any).GetValue(form);
        }

        static FormMain NewForm()
        {
            // The trace-list delegates are static: panes made by other tests are still on them.
            foreach (string name in new[] { "sorListChange", "changeDgvSelectedIndex", "sorListRemove" })
            {
                typeof(FormMain).GetField(name, Any).SetValue(null, null);
            }
            return new FormMain();
        }

        [Fact]
        public void CurrentTraceLayoutPrintsItsInformationThenItsEventTable()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sor");
            using (FormMain form = NewForm())
            {
                PrintDocument doc = OpenSample(form, file);

                List<Bitmap> pages = Print(doc);

                // Page 1: title, trace information, conditions, fibre, trace and marks; page 2:
                // the event table, which always starts a page of its own.
                Assert.Equal(2, pages.Count);
                // The value column of the trace information (file name, operator, device) is
                // drawn; the blank right margin is not.
                Assert.True(DarkPixels(pages[0], new Rectangle(200, 100, 180, 60)) > 100);
                Assert.Equal(0, DarkPixels(pages[0], new Rectangle(800, 0, 27, 1169)));
                // The table: the title rule, the top and bottom of the header, and one rule
                // under each of the sample's three events.
                Assert.Equal(6, GridLines(pages[1]));
                // Printing again starts over from the first page.
                Assert.Equal(2, Print(doc).Count);
            }
            File.Delete(file);
        }

        [Fact]
        public void PrintAllCarriesALongEventTableOnToTheNextPages()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sor");
            using (FormMain form = NewForm())
            {
                PrintDocument doc = OpenSample(form, file);
                SetConfig.Instance.PrintConfig.bPrintAll = true;
                var traces = (System.Collections.IDictionary)typeof(FormMain).GetField("sorList", Any).GetValue(form);
                SOR_STRUCT shown = (SOR_STRUCT)traces[file];
                // 100 events: more than one page of the table holds.
                var events = new SOR_EVT_INFO[100];
                for (int i = 0; i < events.Length; i++) events[i] = shown.sor.KeyEvents.pKeyEventInfo[Math.Min(i, 2)];
                shown.sor.KeyEvents.pKeyEventInfo = events;
                shown.sor.KeyEvents.sKeyEventTotalNum = 100;

                List<Bitmap> pages = Print(doc);

                // After the information page, each table page has the two rules of its header, the
                // first one the title rule too, and every event has its rule under its row.
                Assert.True(pages.Count > 2);
                int rules = 0;
                for (int i = 1; i < pages.Count; i++) rules += GridLines(pages[i]);
                Assert.Equal(1 + 2 * (pages.Count - 1) + 100, rules);
            }
            File.Delete(file);
        }

        [Fact]
        public void ASaturatedReflectiveEventPrintsWithItsPicture()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sor");
            using (FormMain form = NewForm())
            {
                PrintDocument doc = OpenSample(form, file);
                var traces = (System.Collections.IDictionary)typeof(FormMain).GetField("sorList", Any).GetValue(form);
                // The fibre end saturated the receiver: code "2E", a picture of its own in the table.
                ((SOR_STRUCT)traces[file]).sor.KeyEvents.pKeyEventInfo[2].bEventCode = System.Text.Encoding.ASCII.GetBytes("2E9999");

                Assert.Equal(6, GridLines(Print(doc)[1]));
            }
            File.Delete(file);
        }

        [Fact]
        public void MultiTraceFilePrintsOnePagePerTraceThroughItsPdf()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sor");
            using (FormMain form = NewForm())
            {
                PrintDocument doc = OpenSample(form, file);
                var traces = (System.Collections.IDictionary)typeof(FormMain).GetField("sorList", Any).GetValue(form);
                SOR_STRUCT shown = (SOR_STRUCT)traces[file];
                shown.isBeltarixFile = true;
                shown.beltarixFileName.Add("second.sor");
                shown.sorBeltarix.Add(shown.sor);
                List<Bitmap> pages = Print(doc);

                // Each trace's PDF page, rendered and drawn whole: its picture's black plot area.
                Assert.Equal(2, pages.Count);
                Assert.All(pages, page => Assert.True(DarkPixels(page, new Rectangle(100, 100, 627, 400)) > 20000));
            }
            File.Delete(file);
        }
    }
}
