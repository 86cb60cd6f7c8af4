using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using F210_;
using Xunit;

namespace F210.Tests
{
    public class SolaTests
    {
        private static string Temp(string ext)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);
        }

        [Fact]
        public void SettingsFileWrittenReadsBackTheSame()
        {
            var file = new BeltarixSettingFile();
            Encoding.ASCII.GetBytes("F210").CopyTo(file.fileHeader.machineType, 0);
            file.fileHeader.sectionNum = 2;
            file.fileHeader.sectionSize[0] = 7;
            file.fileHeader.sectionSize[1] = 9;
            file.fileHeader.modifyFlag = 4;   // as the instrument exports it
            file.business.userSettings.linkSetting.linkLengthMax = 12.5;
            file.business.userSettings.elementSetting.connectorLoss[1] = 0.75;
            string path = Temp(".bin");
            Assert.True(file.writeFile(path));

            var read = new BeltarixSettingFile();
            Assert.True(read.readFile(path));
            Assert.Equal(2, read.fileHeader.sectionNum);
            Assert.Equal(9, read.fileHeader.sectionSize[1]);
            Assert.Equal(12.5, read.business.userSettings.linkSetting.linkLengthMax);
            Assert.Equal(0.75, read.business.userSettings.elementSetting.connectorLoss[1]);

            // A byte changed after writing fails the checksum.
            byte[] bytes = File.ReadAllBytes(path);
            bytes[bytes.Length - 1] ^= 1;
            File.WriteAllBytes(path, bytes);
            Assert.False(new BeltarixSettingFile().readFile(path));
            File.Delete(path);
        }

        // Two events at 1310 nm and 1550 nm: a connector at 0 m and the fibre end at 1000 m.
        private static SOLA_EVENTS TwoEvents(float connectorLoss1550)
        {
            SOLA_EVENTS ev = new SOLA_EVENTS();
            ev.WaveIsSetted = new int[] { 1, 1, 0 };
            ev.WaveEventTable = new SOLA_EVENTS_TABLE[3];
            ev.TotalReturnLoss = new float[] { 40f, 42f, 0f };
            ev.LinkLoss = new float[] { 0.6f, 0.5f, 0f };
            for (int w = 0; w < 3; w++)
            {
                ev.WaveEventTable[w].EventsInfo = new SOLA_EVENTS_INFO[500];
                if (w == 2) continue;
                ev.WaveEventTable[w].iEventsNumber = 2;
                ev.WaveEventTable[w].EventsInfo[0] = new SOLA_EVENTS_INFO { iStyle = 0, fLoss = w == 0 ? 0.2f : connectorLoss1550, fReflect = -50f, fTotalLoss = 0.2f };
                ev.WaveEventTable[w].EventsInfo[1] = new SOLA_EVENTS_INFO { iStyle = 5, fEventsPosition = 1000f, fTotalLoss = 0.6f };
            }
            ev.EventTable = ev.WaveEventTable[0];
            return ev;
        }

        private static frmSola Report(float connectorLoss1550)
        {
            return new frmSola(TwoEvents(connectorLoss1550), new List<string> { "1310", "1550" }, "link", "2024-01-02 03:04:05", "English", null);
        }

        private static object Call(frmSola form, string method, params object[] args)
        {
            return typeof(frmSola).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        [Fact]
        public void SolaIniHoldsTheSectionsOfTheEvents()
        {
            string path = Temp(".sola");
            using (frmSola form = Report(0.3f))
            {
                Call(form, "WriteSolaStruct", path);
            }
            Assert.Equal("2", INIOperate.INIGetStringValue(path, "Total", "Count", null));
            Assert.Equal("1000.000000", INIOperate.INIGetStringValue(path, "Total", "EventsPosition_1", null));
            Assert.Equal("1", INIOperate.INIGetStringValue(path, "1550", "Selected", null));
            Assert.Equal("0.300000", INIOperate.INIGetStringValue(path, "1550", "Loss_0", null));
            Assert.Equal("5", INIOperate.INIGetStringValue(path, "1310", "Style_1", null));
            File.Delete(path);
        }

        [Fact]
        public void ReportFailsAnEventAboveItsThresholdAndSavesThePdf()
        {
            using (frmSola form = Report(0.3f))
            {
                Label(form, "PASS");
            }
            string path = Temp(".pdf");
            using (frmSola form = Report(2.0f))    // above the shipped 0.75 dB connector loss
            {
                Label(form, "FAIL");
                Call(form, "SaveSolaPdf", path);
            }
            Assert.True(PdfOperate.GetPageNumber(path) >= 1);
            File.Delete(path);
        }

        private static void Label(frmSola form, string text)
        {
            var label4 = (System.Windows.Forms.Label)typeof(frmSola).GetField("label4", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.Equal(text, label4.Text);
        }
    }
}
