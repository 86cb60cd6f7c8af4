using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using F210_;
using Xunit;

namespace F210.Tests
{
    public class AnalysisTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        // The closed window's wave pane must not stay subscribed to the static list delegates.
        public void Dispose()
        {
            ClearListDelegates();
        }

        static void ClearListDelegates()
        {
            foreach (string name in new[] { "sorListChange", "changeDgvSelectedIndex", "sorListRemove" })
            {
                typeof(FormMain).GetField(name, Any).SetValue(null, null);
            }
        }

        /// <summary>
        /// SorSample's trace with 2000 made points: launch at 0, a 0.2 dB splice at 600, a
        /// reflective 0.5 dB connector at 1200 and a reflective fibre end at 1800, then noise.
        /// Its key events are only the start event.
        /// </summary>
        static string MadeTrace(double level, int spliceAt, int connectorAt, int endAt)
        {
            SORFILE sor = PublicFunction.getSOR(SorSample.Build());
            Random random = new Random(7);
            ushort[] data = new ushort[2000];
            for (int i = 0; i < data.Length; i++)
            {
                double y = level - 0.0007 * i + (random.NextDouble() - 0.5) * 0.01;
                if (i < 8) y += 12 - 1.5 * i;
                if (i >= spliceAt) y -= 0.2;
                if (i >= connectorAt) y -= 0.5;
                if (i >= connectorAt && i < connectorAt + 5) y += 4 - 0.8 * (i - connectorAt);
                if (i >= endAt && i < endAt + 5) y += 15 - 3 * (i - endAt);
                if (i >= endAt + 5) y = 5 + (random.NextDouble() - 0.5);
                data[i] = (ushort)Math.Round(65536 - y * 1000);
            }
            sor.DataPoints.iDataPointsTotalNum = data.Length;
            sor.DataPoints.pScaleFactorInfo[0].iDataPointsUsingSFTotalNum = data.Length;
            sor.DataPoints.pScaleFactorInfo[0].usDSFni = data;
            sor.KeyEvents.sKeyEventTotalNum = 1;
            string path = Path.Combine(Path.GetTempPath(), "F210Made" + Guid.NewGuid().ToString("N") + ".sor");
            File.WriteAllBytes(path, PublicFunction.SorFileToBytes(sor));
            return path;
        }

        /// <summary>
        /// The main window as FormMain_Load sets it up (panes docked, menus in their first state),
        /// with the program's files taken from the test's folder.
        /// </summary>
        static FormMain LoadedMainWindow()
        {
            FormMain.proPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            typeof(FormMain).Assembly.GetType("F210_.Program").GetMethod("LoadConfig", Any).Invoke(null, null);
            ClearListDelegates();
            FormMain form = new FormMain();
            Call(form, "FormMain_Load", form, EventArgs.Empty);
            return form;
        }

        static object Call(FormMain form, string method, params object[] args)
        {
            return typeof(FormMain).GetMethod(method, Any).Invoke(form, args);
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        /// <summary>
        /// Opens a file as the Open menu does and shows it.
        /// </summary>
        static SOR_STRUCT Open(FormMain form, string path)
        {
            Call(form, "SaveSorDictionary", path);
            var sorList = Field<System.Collections.Generic.Dictionary<string, SOR_STRUCT>>(form, "sorList");
            ((Action<int>)typeof(FormMain).GetField("changeDgvSelectedIndex", Any).GetValue(null))(sorList.Count);
            return sorList[path];
        }

        static int Index(SORFILE sor, int e)
        {
            double sampleSp = 2.0 * sor.FixedParams.iDataSpacing[0] / Math.Pow(10.0, 8.0) * Math.Pow(10.0, 4.0);
            return (int)Math.Round(sor.KeyEvents.pKeyEventInfo[e].iEventPropagationTime * 2 / sampleSp);
        }

        static string Code(SORFILE sor, int e)
        {
            return Encoding.ASCII.GetString(sor.KeyEvents.pKeyEventInfo[e].bEventCode);
        }

        [Fact]
        public void AutoSearchFindsTheSpliceConnectorAndEndOfAMadeTrace()
        {
            string path = MadeTrace(30, 600, 1200, 1800);
            using (FormMain form = LoadedMainWindow())
            {
                SOR_STRUCT trace = Open(form, path);
                Call(form, "AutoSearch");

                SORFILE sor = trace.sor;
                Assert.Equal(4, sor.KeyEvents.sKeyEventTotalNum);
                Assert.Equal(new[] { 0, 600, 1200, 1800 }, Enumerable.Range(0, 4).Select(e => Index(sor, e)));
                Assert.Equal(new[] { "1F9999", "0F9999", "1F9999", "1E9999" }, Enumerable.Range(0, 4).Select(e => Code(sor, e)));
                Assert.InRange(sor.KeyEvents.pKeyEventInfo[1].sEventLoss, 190, 210);
                Assert.InRange(sor.KeyEvents.pKeyEventInfo[2].sEventLoss, 490, 510);
                // The trace's file bytes follow, as Save writes them.
                Assert.Equal(4, PublicFunction.getSOR(trace.sorByteDatas).KeyEvents.sKeyEventTotalNum);
                // The one-trace report prints the link loss that the properties pane shows.
                double chainLoss = Field<double>(form, "chainLoss");
                Assert.True(chainLoss > 0.6);
                Assert.Equal(Field<FormProperties>(form, "frmPropertie").ChainLoss, chainLoss);

                // A loss threshold over the splice's loss leaves the splice out.
                trace.sor.FixedParams.usLossThreshold = 300;
                Call(form, "AutoSearch");
                Assert.Equal(new[] { 0, 1200, 1800 }, Enumerable.Range(0, 3).Select(e => Index(trace.sor, e)));
            }
            File.Delete(path);
        }

        [Fact]
        public void AnEventAddedInEditModeIsSavedAndReadBack()
        {
            string path = MadeTrace(30, 600, 1200, 1800);
            using (FormMain form = LoadedMainWindow())
            {
                Open(form, path);
                Call(form, "toolStripbtnEventEditMode_Click", null, EventArgs.Empty);
                Assert.True(Field<frmWavePaint>(form, "frmWave").btnAddEvent.Enabled);

                Call(form, "frmWave_SetStart", 0.0, 1550.0, 2000, 900);
                Call(form, "toolStripbtnSave_Click", null, EventArgs.Empty);
            }
            SORFILE back = PublicFunction.getSOR(File.ReadAllBytes(path));
            Assert.Equal(2, back.KeyEvents.sKeyEventTotalNum);
            Assert.Equal(900, Index(back, 1));
            Assert.Equal("0M9999", Code(back, 1));
            // The new event carries the attenuation of the section it splits.
            Assert.Equal(back.KeyEvents.pKeyEventInfo[0].sAttenuationCoef, back.KeyEvents.pKeyEventInfo[1].sAttenuationCoef);
            File.Delete(path);
        }

        [Fact]
        public void AfterSaveAsTheTraceIsTheNewFiles()
        {
            string path = MadeTrace(30, 600, 1200, 1800);
            string copy = Path.Combine(Path.GetTempPath(), "F210Copy" + Guid.NewGuid().ToString("N") + ".sor");
            using (FormMain form = LoadedMainWindow())
            {
                Open(form, path);
                // Mono's save dialog is answered from the loop ShowDialog runs: the new name, Save.
                SaveFileDialog dialog = Field<SaveFileDialog>(form, "saveFileDialog");
                EventHandler answer = null;
                answer = (s, e) =>
                {
                    Application.Idle -= answer;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = copy;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dialog)).PerformClick();
                };
                Application.Idle += answer;
                Call(form, "L另存为ToolStripMenuItem_Click", null, EventArgs.Empty);
                Call(form, "AutoSearch");
                Call(form, "toolStripbtnSave_Click", null, EventArgs.Empty);

                Assert.Equal(copy, Field<frmWavePaint>(form, "frmWave").sorName);
                Assert.Equal(new[] { copy }, Field<System.Collections.Generic.Dictionary<string, SOR_STRUCT>>(form, "sorList").Keys);
            }
            Assert.Equal(1, PublicFunction.getSOR(File.ReadAllBytes(path)).KeyEvents.sKeyEventTotalNum);
            Assert.Equal(4, PublicFunction.getSOR(File.ReadAllBytes(copy)).KeyEvents.sKeyEventTotalNum);
            File.Delete(path);
            File.Delete(copy);
        }

        [Fact]
        public void ANewRefractiveIndexKeepsTheLinkLossAndGoingBackGivesTheCoefficientsBack()
        {
            string path = MadeTrace(30, 600, 1200, 1800);
            using (FormMain form = LoadedMainWindow())
            {
                SOR_STRUCT trace = Open(form, path);
                Call(form, "AutoSearch");
                FormEvents events = Field<FormEvents>(form, "frmEvents");
                double before = events.totalChainLoss;
                short[] coefs = trace.sor.KeyEvents.pKeyEventInfo.Select(ev => ev.sAttenuationCoef).ToArray();
                foreach (decimal index in new[] { 1.6m, 1.5m, 1.45m, 1.468m })
                {
                    // The dialog is answered from the loop ShowDialog runs: the index, OK.
                    EventHandler answer = null;
                    answer = (s, e) =>
                    {
                        frmAnalysisConditions dialog = Application.OpenForms.OfType<frmAnalysisConditions>().FirstOrDefault();
                        if (dialog == null) return;
                        Application.Idle -= answer;
                        Field<NumericUpDown>(dialog, "nudIor").Value = index;
                        dialog.AcceptButton.PerformClick();
                    };
                    Application.Idle += answer;
                    Call(form, "toolStripbtnSetAnalysisConditions_Click", null, EventArgs.Empty);
                    Assert.Equal((int)(index * 100000), trace.sor.FixedParams.iGroupIndex);
                    Assert.InRange(events.totalChainLoss, before - 0.005, before + 0.005);
                }
                Assert.Equal(coefs, trace.sor.KeyEvents.pKeyEventInfo.Select(ev => ev.sAttenuationCoef).ToArray());
            }
            File.Delete(path);
        }

        [Fact]
        public void TwoWayAndDifferenceTracesComeFromTheirTwoInputs()
        {
            string first = MadeTrace(30, 600, 1200, 1800);
            string second = MadeTrace(28, 300, 900, 1700);
            using (FormMain form = LoadedMainWindow())
            using (frmOpenBiWaveformFile files = new frmOpenBiWaveformFile())
            {
                Open(form, first);
                Call(form, "AutoSearch");
                SORFILE a = PublicFunction.getSOR(File.ReadAllBytes(first));
                SORFILE b = PublicFunction.getSOR(File.ReadAllBytes(second));
                // Both files need events for the two-way analysis: the first one's are searched.
                files.sFullName1 = first;
                files.sName1 = Path.GetFileName(first);
                files.sFullName2 = second;
                files.sName2 = Path.GetFileName(second);
                files.Sor1 = Field<System.Collections.Generic.Dictionary<string, SOR_STRUCT>>(form, "sorList")[first].sor;
                files.Sor2 = b;

                typeof(FormMain).GetField("flag", Any).SetValue(form, 2);
                Assert.True((bool)Call(form, "TwoWayAnlysis", files));
                var sorList = Field<System.Collections.Generic.Dictionary<string, SOR_STRUCT>>(form, "sorList");
                SOR_STRUCT twoWay = sorList["TwoWay.sor"];
                // Curve 1 is the first trace; curve 2 the second trace's first 1800 points (up to
                // the first trace's end event), reversed.
                Assert.Equal(2000, twoWay.ptlist2[0].Count);
                Assert.Equal(1800, twoWay.ptlist2[1].Count);
                Assert.Equal((65536 - a.DataPoints.pScaleFactorInfo[0].usDSFni[10]) / 1000.0, twoWay.ptlist2[0][10].Y);
                Assert.Equal((65536 - b.DataPoints.pScaleFactorInfo[0].usDSFni[1799 - 10]) / 1000.0, twoWay.ptlist2[1][10].Y);

                Call(form, "DiffAnlysis", files);
                ushort[] diff = sorList["Diff.Sor"].sor.DataPoints.pScaleFactorInfo[0].usDSFni;
                ushort[] da = a.DataPoints.pScaleFactorInfo[0].usDSFni, db = b.DataPoints.pScaleFactorInfo[0].usDSFni;
                Assert.Equal(2000, diff.Length);
                Assert.All(new[] { 0, 450, 1000, 1750 }, i => Assert.Equal((ushort)(da[i] - db[i] + db[0]), diff[i]));
                Assert.Equal(0, sorList["Diff.Sor"].sor.KeyEvents.sKeyEventTotalNum);
            }
            File.Delete(first);
            File.Delete(second);
        }
    }
}
