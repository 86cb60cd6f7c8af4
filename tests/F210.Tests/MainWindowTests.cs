using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using F210_;
using Xunit;

namespace F210.Tests
{
    public class MainWindowTests
    {
        // The program's files are found in proPath, the program's folder; under the test host that
        // is the test's own folder, where the build copies them.
        static T InProgramFolder<T>(Func<T> action)
        {
            string startup = FormMain.proPath;
            FormMain.proPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            try
            {
                return action();
            }
            finally
            {
                FormMain.proPath = startup;
            }
        }

        // Program.Main calls LoadConfig on the SetConfig.xml shipped beside the program.
        static void LoadShippedConfig()
        {
            InProgramFolder(() => typeof(FormMain).Assembly.GetType("F210_.Program")
                .GetMethod("LoadConfig", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
        }

        [Fact]
        public void ShippedSetConfigLoadsAsTheProgramReadsIt()
        {
            LoadShippedConfig();

            SetConfig cfg = SetConfig.Instance;
            Assert.Equal(Color.FromArgb(unchecked((int)0xFFFFFF00)), cfg.ColorConfig.WaveOne);
            Assert.Equal(EnumDisUint.KM, cfg.UnitConfig.DisUnit);
            Assert.Equal(3, cfg.UnitConfig.DBDecimalNum);
            // PrintOption is read by position: the tenth child is bPrintAll, the second bTrace.
            Assert.True(cfg.PrintConfig.bTrace);
            Assert.False(cfg.PrintConfig.bPrintAll);
            Assert.True(cfg.EventConfig.Reflex);
        }

        [Fact]
        public void EventTableListsDistanceLossReflectanceAndChainLoss()
        {
            LoadShippedConfig();
            SORFILE sor = PublicFunction.getSOR(SorSample.Build());
            using (FormEvents events = new FormEvents())
            {
                events.LoadEventListPrint(sor);
                DataTable table = events.GetEventListDataPrint();

                Assert.Equal(3, table.Rows.Count);
                Assert.Equal("0.0040", table.Rows[1]["Distance (km)"]);
                Assert.Equal("0.120", table.Rows[1]["Loss (dB)"]);
                // Only reflective events (code "1...") show a reflectance.
                Assert.Equal("", table.Rows[1]["Reflectance (dB)"]);
                Assert.Equal("-14.000", table.Rows[2]["Reflectance (dB)"]);
                Assert.Equal("0.122", table.Rows[2]["Cumulative Loss (dB)"]);
                Assert.Equal(0.1221, events.totalChainLoss, 4);
            }
        }

        [Fact]
        public void EventRowClickMovesTheWaveCursorToTheEvent()
        {
            LoadShippedConfig();
            SOR_STRUCT trace = new SOR_STRUCT(PublicFunction.getSOR(SorSample.Build()), "t.sor", "t.sor");
            using (frmWavePaint wave = InProgramFolder(() => new frmWavePaint()))
            {
                wave.CreateGraph(trace);
                Assert.StartsWith("0.0000 km", wave.GetProperties().CursorDis);

                // The last event lies 490 (0.1 ns) along the fibre: sample 5, 10 m.
                wave.EventsRowClick(2);
                Assert.StartsWith("0.0100 km", wave.GetProperties().CursorDis);
            }
        }

        static void Raise(string field, object value)
        {
            ((Delegate)typeof(FormMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).DynamicInvoke(value);
        }

        // Closing a trace (FormMain raises OnSorListRemove) must drop that file's row of the trace
        // list, not the row of the trace shown.
        [Fact]
        public void ClosingATraceRemovesItsOwnRowFromTheTraceList()
        {
            using (frmWavePaint wave = InProgramFolder(() => new frmWavePaint()))
            {
                Raise("sorListChange", "a.sor");
                Raise("sorListChange", "b.sor");
                Raise("changeDgvSelectedIndex", 2);
                Raise("sorListRemove", "a.sor");

                var grid = (System.Windows.Forms.DataGridView)typeof(frmWavePaint)
                    .GetField("dgvIp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wave);
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("b.sor", grid.Rows[0].Cells[0].Value);
                Assert.Equal("b.sor", wave.sorName);
            }
        }

        // Answers the dialog that a FormMain handler shows modally: filled in as a user would, then
        // OK (or Cancel) pressed.
        static void Answer(string dialogName, Action<Form> fill, bool ok = true)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms[dialogName];
                if (dialog == null) return;
                timer.Dispose();
                fill(dialog);
                ((Button)(ok ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();
            };
            timer.Start();
        }

        // Runs a job that rewrites the shipped SetConfig.xml, then puts the file back.
        static void KeepingSetConfig(Action job)
        {
            string file = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar + "SetConfig.xml";
            byte[] shipped = File.ReadAllBytes(file);
            try
            {
                InProgramFolder(() => { job(); return 0; });
            }
            finally
            {
                File.WriteAllBytes(file, shipped);
                LoadShippedConfig();
            }
        }

        [Fact]
        public void PrintOptionsChosenInTheDialogAreWrittenInOrderAndReadBack()
        {
            LoadShippedConfig();
            KeepingSetConfig(() =>
            {
                using (FormMain form = new FormMain())
                {
                    MethodInfo handler = typeof(FormMain).GetMethod("D打印选项ToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                    Answer("frmPrintOptions", d => d.Controls.OfType<CheckBox>().First().Checked = true, false);
                    handler.Invoke(form, new object[] { null, EventArgs.Empty });
                    Assert.False(SetConfig.Instance.PrintConfig.bPrintMultiTraces);

                    // Several traces, as many as fit on a page: the first and ninth flags.
                    Answer("frmPrintOptions", d =>
                    {
                        CheckBox[] boxes = d.Controls.OfType<CheckBox>().ToArray();
                        boxes[0].Checked = boxes[8].Checked = true;
                        boxes[2].Checked = false;
                    });
                    handler.Invoke(form, new object[] { null, EventArgs.Empty });
                }
                SetConfig.Instance.PrintConfig.bPrintMultiTraces = SetConfig.Instance.PrintConfig.bPrintWaveNum = false;
                LoadShippedConfig();
                SetConfig_Print print = SetConfig.Instance.PrintConfig;
                Assert.True(print.bPrintMultiTraces && print.bPrintWaveNum && print.bTrace && print.bEventList);
                Assert.False(print.bMarkInfo || print.bPrintAll);
            });
        }

        [Fact]
        public void DistanceUnitChosenInTheScreenSettingsShowsInThePanesAndIsKept()
        {
            string path = Path.Combine(Path.GetTempPath(), "F210Unit" + Guid.NewGuid().ToString("N") + ".sor");
            File.WriteAllBytes(path, SorSample.Build());
            LoadShippedConfig();
            KeepingSetConfig(() =>
            {
                using (FormMain form = new FormMain())
                {
                    BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
                    typeof(FormMain).GetMethod("FormMain_Load", any).Invoke(form, new object[] { form, EventArgs.Empty });
                    typeof(FormMain).GetMethod("SaveSorDictionary", any).Invoke(form, new object[] { path });
                    Raise("changeDgvSelectedIndex", 1);

                    Answer("frmWaveformScreenSettings", d => d.Controls.OfType<ComboBox>().Single().SelectedIndex = 1);
                    typeof(FormMain).GetMethod("B波形屏幕设置ToolStripMenuItem_Click", any).Invoke(form, new object[] { null, EventArgs.Empty });

                    frmWavePaint wave = (frmWavePaint)typeof(FormMain).GetField("frmWave", any).GetValue(form);
                    Assert.Equal("m", ((Control)typeof(frmWavePaint).GetField("txtUnitBegin", any).GetValue(wave)).Text);
                    FormEvents events = (FormEvents)typeof(FormMain).GetField("frmEvents", any).GetValue(form);
                    DataTable table = (DataTable)((DataGridView)typeof(FormEvents).GetField("dgvEvents", any).GetValue(events)).DataSource;
                    Assert.Equal("4.0027", table.Rows[1]["Distance (m)"]);
                }
                SetConfig.Instance.UnitConfig.DisUnit = EnumDisUint.KM;
                LoadShippedConfig();
                Assert.Equal(EnumDisUint.M, SetConfig.Instance.UnitConfig.DisUnit);
            });
            File.Delete(path);
        }
    }
}
