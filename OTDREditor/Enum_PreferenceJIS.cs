namespace OTDREditor
{
    public enum PatchCordType
    {
        None = 0,
        Evnt1 = 1,
        Evnt2 = 2,
        Evnt3 = 3,
        Dist = 4
    }

    public enum AutoTestMode
    {
        STANDARD = 0,
        ADVANCED = 1
    }

    public enum FiberCateforyType
    {
        OM1 = 0,
        OM2 = 1,
        OM3 = 2,
        OM4 = 3,
        OM5 = 4,
        OS1 = 5,
        OS2 = 6,
        /// <summary>
        /// OS1a is appended as 7 after OS2, so numeric order does not follow category order.
        /// </summary>
        OS1a = 7
    }

    public enum OrlCalcMode
    {
        ACURSOR = 0,
        ORIGIN = 1,
        FULLTRACE = 2
    }

    public enum SplitterMode
    {
        NONE = 0,
        SPx1 = 1,
        SPx2 = 2,
        SPx3 = 3,
        /// <summary>
        /// DETECT follows the fixed splitter counts, so SPx1 to SPx3 keep the values 1 to 3.
        /// </summary>
        DETECT = 4
    }

    public enum SplitterType
    {
        SP1x2 = 0,
        SP1x4 = 1,
        SP1x8 = 2,
        SP1x16 = 3,
        SP1x32 = 4,
        SP1x64 = 5,
        SP1x128 = 6,
        /// <summary>
        /// Split ratios double with each step, from 1x2 at 0 to 1x128 at 6; UNKNOWN stays last at
        /// 7.
        /// </summary>
        UNKNOWN = 7
    }

    public enum PassFailJudgeCriteria
    {
        MANUAL = 0,
        IECISO = 1,
        JIS = 2,
        TIA = 3
    }

    /// <summary>
    /// Members carry explicit numbers, so new standards belong at the end to keep existing values.
    /// </summary>
    public enum TestStandardType
    {
        MANUAL = 0,
        IEC_11801_2002 = 1,
        IEC_11801_2002_OF300 = 2,
        IEC_11801_2002_OF500 = 3,
        IEC_11801_2002_OF2000 = 4,
        IEC_11801_2010 = 5,
        IEC_11801_3_2017_OF300 = 6,
        IEC_11801_3_2017_OF500 = 7,
        IEC_11801_3_2017_OF2000 = 8,
        IEC_11801_3_2017 = 9,
        IEC_14763_3 = 10,
        IEC_14763_3_2014 = 11,
        IEC_14763_3_2018 = 12,
        IEC_14763_3_PLINK = 13,
        IEC_14763_3_2014_PLINK = 14,
        IEC_14763_3_2018_PLINK = 15,
        JIS_X5150_2004 = 16,
        JIS_X5150_2016 = 17,
        JIS_X5150_2016_OF300 = 18,
        JIS_X5150_2016_OF500 = 19,
        JIS_X5150_2016_OF2000 = 20,
        JIS_X5151_2018 = 21,
        JIS_X5151_2018_PLINK = 22,
        TIA_568_3_D = 23
    }
}
