using System.Collections.Generic;
using System.Linq;
using ZedGraph;

namespace F210_
{
    /// <summary>
    /// One opened trace: the parsed file, its bytes and the points drawn for it. A multi-trace
    /// file keeps each trace in the Beltarix lists; a plain .sor file is the only entry there.
    /// </summary>
    public class SOR_STRUCT
    {
        public SORFILE sor;
        public string sorFileName;
        public string strFullPath;
        public byte[] sorByteDatas;
        /// <summary>
        /// X is the sample index, Y the level in dB.
        /// </summary>
        public PointPairList ptList;
        /// <summary>
        /// The two traces of a two-way analysis: [0] the first file, [1] the second one reversed.
        /// </summary>
        public PointPairList[] ptlist2;
        /// <summary>
        /// The four marker labels and the reading label of the wave pane.
        /// </summary>
        public TextObj[] markTexts = new TextObj[5];
        public bool isBeltarixFile;
        public int curBeltarixIndex;
        public List<string> beltarixFileName = new List<string>();
        public List<SORFILE> sorBeltarix = new List<SORFILE>();
        public List<byte[]> beltarixByteDates = new List<byte[]>();
        public List<PointPairList> ptBeltarixList = new List<PointPairList>();
        /// <summary>
        /// The events' attenuation coefficients (0.001 dB/km) at the group index coefGroupIndex,
        /// as read or last saved; they belong to the event array coefEvents, and a new index
        /// scales these.
        /// </summary>
        public SOR_EVT_INFO[] coefEvents;
        public short[] coefs;
        public int coefGroupIndex;

        public SOR_STRUCT(SORFILE sorFile, string fileName, string fullPath)
        {
            sor = sorFile;
            sorFileName = fileName;
            strFullPath = fullPath;
            sorByteDatas = PublicFunction.SorFileToBytes(sorFile);
            ptList = GetPointList(sorFile);
            beltarixFileName.Add(fileName);
            sorBeltarix.Add(sor);
            beltarixByteDates.Add((byte[])sorByteDatas.Clone());
            ptBeltarixList.Add(ptList);
        }

        /// <summary>
        /// A two-way trace: sorFile is the first file, whose events and parameters are shown;
        /// sorFile2 holds the second file's points, already reversed by the caller.
        /// </summary>
        public SOR_STRUCT(SORFILE sorFile, SORFILE sorFile2, string fileName, string fullPath)
            : this(sorFile, fileName, fullPath)
        {
            ptlist2 = new PointPairList[] { ptList, GetPointList(sorFile2) };
        }

        /// <summary>
        /// Takes the trace's present attenuation coefficients and group index as those a new
        /// index is applied to.
        /// </summary>
        public void KeepCoefs()
        {
            coefEvents = sor.KeyEvents.pKeyEventInfo;
            coefs = (coefEvents ?? new SOR_EVT_INFO[0]).Select(e => e.sAttenuationCoef).ToArray();
            coefGroupIndex = sor.FixedParams.iGroupIndex;
        }

        /// <summary>
        /// One point per sample, X the sample index and Y the level in dB: (65536 - value) /
        /// scale factor, as FormMain.InitEventTable reads the samples. Each scale factor block
        /// contributes its own point count, blocks in file order.
        /// </summary>
        private static PointPairList GetPointList(SORFILE sorFile)
        {
            PointPairList list = new PointPairList();
            SOR_DAT dat = sorFile.DataPoints;
            for (int s = 0; s < dat.sScaleFactorsUsedTotalNum; s++)
            {
                SOR_DAT_SCALEFACTORINFO info = dat.pScaleFactorInfo[s];
                for (int j = 0; j < info.iDataPointsUsingSFTotalNum; j++)
                {
                    list.Add(list.Count, (65536 - info.usDSFni[j]) / (double)info.sScaleFactor);
                }
            }
            return list;
        }
    }
}
