using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Reflection;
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
                Raise("am", "a.sor");
                Raise("am", "b.sor");
                Raise("an", 2);
                Raise("ao", "a.sor");

                var grid = (System.Windows.Forms.DataGridView)typeof(frmWavePaint)
                    .GetField("dgvIp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wave);
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("b.sor", grid.Rows[0].Cells[0].Value);
                Assert.Equal("b.sor", wave.sorName);
            }
        }
    }
}
