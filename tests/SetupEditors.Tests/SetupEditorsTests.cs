/*
 * These xUnit tests check three things. The OTDR, VIP and OLTS setup editors must write their
 * settings to a stream and read them back unchanged. ACM export must write the expected
 * CRLF-terminated, tab-separated command rows and comment blocks. Validate must report values that
 * are out of place. Each save-and-open test saves to one MemoryStream, copies its bytes into a new
 * stream with Reopen, and opens that into a fresh object, so the reader only ever sees the bytes.
 * Some tests repeat a save or export under a decimal-comma culture to show that numbers are
 * written the same way on any machine.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ACMEditor;
using OLTSEditor;
using OTDREditor;
using VIPEditor;
using Xunit;

namespace SetupEditors.Tests
{
    public class SetupEditorsTests
    {
        /// <summary>
        /// Builds the reading stream from ToArray, which returns the whole contents whatever the
        /// saved stream's position, so the reader starts at byte 0 without rewinding the writer's
        /// stream.
        /// </summary>
        private static MemoryStream Reopen(MemoryStream saved)
        {
            return new MemoryStream(saved.ToArray());
        }

        // Runs a job on a machine whose culture writes a decimal comma.
        private static void WithDecimalComma(System.Action job)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // German formatting uses ',' as the decimal separator, so any culture-sensitive
            // formatting inside the job would show up. The finally restores the old culture even
            // when an assertion fails, so later tests on the thread are unaffected.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try { job(); }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        [Fact]
        public void OtdrSetupSavedAndOpenedGivesTheSameSettings()
        {
            OTDR otdr = new OTDR();
            otdr.TestMode = TestMode.Manual;
            otdr.Wavelength = 1550;
            otdr.Range = 25000;
            otdr.Reso = Reso.Medium;
            otdr.PulseWidth = 500;
            otdr.AvgTime = 60;
            // These per-wavelength setters take the wavelength as a key, and each value is read
            // back with the matching getter at that same wavelength.
            otdr.SetIOR(1550, 1.47);
            otdr.SetBSC(1310, -80.5);
            otdr.SetFiberType(1625, OTDR.FIBERTYPE_OTHER);
            otdr.OtdrHeaderCableId = "C-1";
            otdr.OtdrHeaderOperator = "op";
            otdr.OtdrHeaderDirection = Direction.BA;
            otdr.OtdrHeaderFlag = DataFlag.RC;
            otdr.OtdrHeaderSequence = 7;
            otdr.PASSFAILCriteria = PassFailJudgeCriteria.IECISO;
            otdr.ApplicableTestStandard = TestStandardType.TIA_568_3_D;
            otdr.SplitterMode = SplitterMode.SPx2;
            otdr.Splitter2Type = SplitterType.SP1x32;
            otdr.OrlCalcMode = OrlCalcMode.FULLTRACE;
            otdr.LaunchFiberType = PatchCordType.Dist;
            otdr.LaunchFiberLength = 0.5;
            otdr.QuestionableSplitterOn = true;
            otdr.TotalLoss.Value = 12.5;
            otdr.NonReflLoss.Used = false;
            otdr.Macrobend.Used = false;
            otdr.Spliceloss.Value = 0.2;

            MemoryStream saved = new MemoryStream();
            // saveCfgFile reports success as a bool rather than throwing, so every save and open
            // in these tests is asserted true.
            Assert.True(otdr.saveCfgFile(saved));

            OTDR opened = new OTDR();
            Assert.True(opened.openCfgFile(Reopen(saved)));

            Assert.Equal(TestMode.Manual, opened.TestMode);
            Assert.Equal(1550u, opened.Wavelength);
            Assert.Equal(25000u, opened.Range);
            Assert.Equal(Reso.Medium, opened.Reso);
            Assert.Equal(500u, opened.PulseWidth);
            Assert.Equal(60u, opened.AvgTime);
            // IOR is compared to six decimal places and BSC to two, matching the precision the
            // values are checked against.
            Assert.Equal(1.47, opened.GetIOR(1550), 6);
            Assert.Equal(-80.5, opened.GetBSC(1310), 2);
            Assert.Equal(OTDR.FIBERTYPE_OTHER, opened.GetFiberType(1625));
            Assert.Equal("C-1", opened.OtdrHeaderCableId);
            Assert.Equal("op", opened.OtdrHeaderOperator);
            Assert.Equal(Direction.BA, opened.OtdrHeaderDirection);
            Assert.Equal(DataFlag.RC, opened.OtdrHeaderFlag);
            Assert.Equal(7u, opened.OtdrHeaderSequence);
            Assert.Equal(PassFailJudgeCriteria.IECISO, opened.PASSFAILCriteria);
            Assert.Equal(TestStandardType.TIA_568_3_D, opened.ApplicableTestStandard);
            Assert.Equal(SplitterMode.SPx2, opened.SplitterMode);
            Assert.Equal(SplitterType.SP1x32, opened.Splitter2Type);
            Assert.Equal(OrlCalcMode.FULLTRACE, opened.OrlCalcMode);
            Assert.Equal(PatchCordType.Dist, opened.LaunchFiberType);
            Assert.Equal(0.5, opened.LaunchFiberLength);
            Assert.True(opened.QuestionableSplitterOn);
            Assert.Equal(12.5, opened.TotalLoss.Value);
            Assert.False(opened.NonReflLoss.Used);
            Assert.False(opened.Macrobend.Used);
            Assert.Equal(0.2, opened.Spliceloss.Value);
            // A setup that has just been opened counts as saved, and an empty string from Validate
            // means every value passed.
            Assert.False(opened.UnsavedChanges);
            Assert.Equal("", opened.Validate());

            // With a decimal comma the file still holds '.', and such a file reads back the same.
            MemoryStream comma = new MemoryStream();
            OTDR commaOpened = new OTDR();
            // Both the save and the open run inside the comma culture, so writing and reading must
            // each ignore the culture for the values to survive.
            WithDecimalComma(() => { otdr.saveCfgFile(comma); commaOpened.openCfgFile(Reopen(comma)); });
            string text = Encoding.UTF8.GetString(comma.ToArray());
            // The IOR 1.47 appears between element tags as fixed six-decimal text, and TotalLoss
            // 12.5 in its short form, both with '.'.
            Assert.Contains(">1.470000<", text);
            Assert.Contains(">12.5<", text);
            Assert.Equal(1.47, commaOpened.GetIOR(1550), 6);
            Assert.Equal(12.5, commaOpened.TotalLoss.Value);
        }

        [Fact]
        public void NamingTheAcmFileLeavesTheSetupSavedAndNewClearsIt()
        {
            // MT9083Page: Save As exports (flag cleared), then names the file; New empties both.
            OTDR otdr = new OTDR();
            otdr.Wavelength = 1550;
            // Clearing the flag before naming the file shows that setting FileName alone does not
            // mark the setup as changed, while the wavelength change below does.
            otdr.UnsavedChanges = false;
            otdr.FileName = "trace.acm";
            Assert.False(otdr.UnsavedChanges);
            otdr.Wavelength = 1310;
            Assert.True(otdr.UnsavedChanges);
            // New resets FileName to an empty string and leaves the setup with no unsaved changes.
            otdr.New();
            Assert.Equal("", otdr.FileName);
            Assert.False(otdr.UnsavedChanges);
        }

        [Fact]
        public void OtdrSetupFileIsOnlyForTheMT1000()
        {
            OTDR otdr = new OTDR();
            otdr.Instrument = Instrument.MT9083_055;
            // With an MT9083_055 instrument the save is refused and returns false instead of
            // writing a file.
            Assert.False(otdr.saveCfgFile(new MemoryStream()));
        }

        [Fact]
        public void EveryPulseOfferedToTheMT1000IsSavedAndOpened()
        {
            OTDR otdr = new OTDR { Instrument = Instrument.MT1000_023, TestMode = TestMode.Manual, Wavelength = 1310, Range = 500, Reso = Reso.Low };
            // Pulses is the list offered for this instrument, wavelength, range and resolution,
            // and each entry must survive its own save and open.
            foreach (uint pulse in otdr.Pulses)
            {
                otdr.PulseWidth = pulse;
                MemoryStream saved = new MemoryStream();
                Assert.True(otdr.saveCfgFile(saved));
                OTDR opened = new OTDR();
                Assert.True(opened.openCfgFile(Reopen(saved)));
                Assert.Equal(pulse, opened.PulseWidth);
            }
        }

        [Fact]
        public void InstrumentTablesDecideWhatIsOffered()
        {
            OTDR otdr = new OTDR();
            otdr.Instrument = Instrument.MT9083_063;
            // Switching to multimode narrows Waves to 850 and 1300 and moves Wavelength onto 850,
            // the first entry.
            otdr.FiberMode = FiberMode.MM;
            Assert.Equal(new List<uint> { 850, 1300 }, otdr.Waves);
            Assert.Equal(850u, otdr.Wavelength);
            // 100 km on the basic MT9083 has no low-resolution pulses for 850 nm.
            otdr.Range = 100000;
            otdr.Reso = Reso.Low;
            // Low is missing from Resos here, yet Reso was set to Low, and Validate then reports a
            // problem.
            Assert.Equal(new List<Reso> { Reso.Medium, Reso.High }, otdr.Resos);
            Assert.NotEqual("", otdr.Validate());
        }

        [Fact]
        public void AcmExportWritesTheScpiRowsAndTheTaggedBlockReadsBack()
        {
            OTDR otdr = new OTDR();
            otdr.TestMode = TestMode.Manual;
            otdr.Wavelength = 1310;
            otdr.Range = 5000;
            otdr.Reso = Reso.Medium;
            otdr.PulseWidth = 100;
            otdr.AvgTime = 30;
            otdr.OtdrHeaderCableId = "CAB";
            otdr.OtdrHeaderFlag = DataFlag.RC;
            otdr.OtdrHeaderDirection = Direction.BA;

            ACM acm = new ACM();
            // A comment block is written as ";SEEK", one ';'-prefixed line per entry, then ";END
            // SEEK", as the first assertion spells out.
            acm.AddCommand(new CommentCommand("SEEK", new List<string> { "WAVELENGTH=1310", "RANGE=5000" }));
            acm.AddCommand(new InitCommand());
            acm.AddCommand(new SetupOTDR(otdr));
            acm.AddCommand(new RunCommand(otdr.TestMode == TestMode.Auto));
            acm.AddCommand(new SaveCommand("trace"));
            MemoryStream stream = new MemoryStream();
            acm.ExportACM(stream);
            byte[] bytes = stream.ToArray();
            string text = new StreamReader(new MemoryStream(bytes), Encoding.UTF8).ReadToEnd();

            Assert.Contains(";SEEK\r\n;WAVELENGTH=1310\r\n;RANGE=5000\r\n;END SEEK\r\n", text);
            // Every command row has six tab-separated fields ending in CRLF, with the command text
            // in the second field.
            Assert.Contains("0\t*CLS\t0\t\t\t\r\n", text);
            Assert.Contains("0\tTOPM:UNIT:SEL SM\t0\t\t\t\r\n", text);
            // Header fields keep fixed places: the flag RC, then CAB, then the unset fields as
            // empty slots between commas.
            Assert.Contains("0\tTRAC:HEAD RC,CAB,,,,,1,,,\t0\t\t\t\r\n", text);
            Assert.Contains("0\tSOUR:WAV 1310\t0\t\t\t\r\n", text);
            // The 5000 set as Range is written as 5, and Reso.Medium as 1.
            Assert.Contains("0\tSOUR:RAN 5\t0\t\t\t\r\n", text);
            Assert.Contains("0\tSOUR:RES 1\t0\t\t\t\r\n", text);
            Assert.Contains("0\tSOUR:PULS 100\t0\t\t\t\r\n", text);
            Assert.Contains("0\tSOUR:PULS:ENH 0\t0\t\t\t\r\n", text);
            Assert.Contains("0\tSOUR:AVER:TIM 30\t0\t\t\t\r\n", text);
            Assert.Contains("0\tSENS:FIB:IOR " + otdr.IOR + "\t0\t\t\t\r\n", text);
            // RunCommand(false) for a manual test writes INIT followed by an INIT? row that
            // differs in its first and fourth fields.
            Assert.Contains("0\tINIT\t0\t\t\t\r\n1\tINIT?\t0\t0\t\t\r\n", text);
            // SaveCommand adds ".sor" to "trace" and repeats the file name in the fifth field.
            Assert.Contains("0\tTRAC:STOR:SOR trace.sor\t1\t\ttrace.sor\t\r\n", text);
            // A comma or a quote in a header field is sent inside a quoted string, so the fields keep their places.
            otdr.OtdrHeaderOperator = "Smith, J";
            otdr.OtdrHeaderComment = "say \"hi\"";
            MemoryStream quoted = new MemoryStream();
            acm.ExportACM(quoted);
            // Embedded quotes are doubled inside the quoted field, and a field with a comma is
            // quoted, so "Smith, J" stays one field.
            Assert.Contains("0\tTRAC:HEAD RC,CAB,,,,,1,\"Smith, J\",\"say \"\"hi\"\"\",\t0\t\t\t\r\n", Encoding.UTF8.GetString(quoted.ToArray()));
            MemoryStream comma = new MemoryStream();
            WithDecimalComma(() => acm.ExportACM(comma));
            // Under the comma culture the IOR is still written in invariant form, so export
            // formatting ignores the current culture.
            Assert.Contains("0\tSENS:FIB:IOR " + otdr.IOR.ToString(CultureInfo.InvariantCulture) + "\t", Encoding.UTF8.GetString(comma.ToArray()));

            // ImportComments reads the original bytes and returns the lines between ";SEEK" and
            // ";END SEEK" without their ';'.
            Assert.Equal(new List<string> { "WAVELENGTH=1310", "RANGE=5000" },
                         acm.ImportComments(new MemoryStream(bytes), "SEEK"));
        }

        [Fact]
        public void AcmImportOfAnUnclosedBlockBrokenByACommandGivesNull()
        {
            byte[] bytes = Encoding.UTF8.GetBytes(";SEEK\r\n;A=1\r\n0\t*CLS\t0\t\t\t\r\n");
            // The block is opened but a command row comes before any ";END SEEK", so the result is
            // null rather than the partial list with "A=1".
            Assert.Null(new ACM().ImportComments(new MemoryStream(bytes), "SEEK"));
        }

        [Fact]
        public void VipSetupSavedAndOpenedGivesTheSameSettings()
        {
            VIP vip = new VIP();
            vip.VipProbeList = "G0306B";
            // Choosing a probe refills VipTipLists; for G0306B the last tip offered is
            // "60-SC-PC-F".
            Assert.Equal("60-SC-PC-F", vip.VipTipLists.Last());
            vip.VipProbeList = "G0382A";
            // The tip is taken from the list for G0382A, so the saved tip is one that this probe
            // offers.
            string tip = vip.VipTipLists[3];
            vip.VipTipList = tip;
            vip.VipProfileIndex = 2;
            vip.VipAutoMeasurement = true;

            MemoryStream saved = new MemoryStream();
            Assert.True(vip.saveCfgFile(saved));
            VIP opened = new VIP();
            Assert.True(opened.openCfgFile(Reopen(saved)));

            Assert.Equal("G0382A", opened.VipProbeList);
            Assert.Equal(tip, opened.VipTipList);
            Assert.Equal(2, opened.VipProfileIndex);
            Assert.True(opened.VipAutoMeasurement);
            // VipAutoCapture is true after opening even though the test never sets it.
            Assert.True(opened.VipAutoCapture);
            Assert.Equal("", opened.Validate());
        }

        [Fact]
        public void OltsSetupSavedAndOpenedGivesTheSameSettings()
        {
            OLTS olts = new OLTS();
            olts.Instrument = (int)Instrument.MT9083_063;
            // Instrument is stored as an int here, and updateOltsLSWavelength has to run after it
            // to fill LSWavelengths for that instrument.
            olts.updateOltsLSWavelength();
            Assert.Equal(new List<uint> { 850, 1300, 1310, 1550 }, olts.LSWavelengths);
            olts.LSWavelength = 850;
            olts.LSOutputMode = "2kHz";
            olts.PMWavelength = 1550;
            olts.PMAverage = 5;
            olts.PMReference = -3.25;
            olts.PMThreshold = 12.5;

            MemoryStream saved = new MemoryStream();
            Assert.True(olts.saveCfgFile(saved));
            OLTS opened = new OLTS();
            opened.Instrument = (int)Instrument.MT9083_063;
            // The reading object gets the same instrument and wavelength list as the writer before
            // openCfgFile is called.
            opened.updateOltsLSWavelength();
            Assert.True(opened.openCfgFile(Reopen(saved)));

            Assert.Equal(850u, opened.LSWavelength);
            Assert.Equal("2kHz", opened.LSOutputMode);
            Assert.Equal(1550u, opened.PMWavelength);
            Assert.Equal(5u, opened.PMAverage);
            Assert.Equal(-3.25, opened.PMReference);
            Assert.Equal(12.5, opened.PMThreshold);
            Assert.False(opened.UnsavedChanges);
            Assert.Equal("", opened.Validate());
        }

        [Fact]
        public void ValidateReportsAnInvalidValue()
        {
            OTDR otdr = new OTDR();
            Assert.Equal("", otdr.Validate());
            otdr.SetIOR(1310, 2.0);
            Assert.NotEqual("", otdr.Validate());
            // The indexer returns the error text for a single property by name, and it is
            // non-empty for the rejected IOR of 2.0.
            Assert.NotEqual("", otdr["IOR"]);

            OTDR thresholds = new OTDR();
            thresholds.ReflectanceLoss.Value = 5;
            // A ReflectanceLoss of 5 fails validation while that threshold is in use.
            Assert.NotEqual("", thresholds.Validate());
            // A threshold that is not in use is not checked.
            thresholds.ReflectanceLoss.Used = false;
            Assert.Equal("", thresholds.Validate());

            OLTS olts = new OLTS();
            Assert.Equal("", olts.Validate());
            // NaN is rejected as a power meter reference, so Validate checks for it explicitly
            // rather than only for range.
            olts.PMReference = double.NaN;
            Assert.NotEqual("", olts.Validate());
        }
    }
}
