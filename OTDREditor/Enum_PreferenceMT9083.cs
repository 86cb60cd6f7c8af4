namespace OTDREditor
{
    /// <summary>
    /// Numbering starts at 1, so default(Platform), which is 0, is not a named member.
    /// </summary>
    public enum Platform
    {
        MT9083 = 1,
        MT9085 = 2
    }

    public enum Direction
    {
        AB = 0,
        BA = 1
    }

    public enum DataFlag
    {
        BC = 0,
        RC = 1,
        OT = 2
    }

    /// <summary>
    /// INCLUDE is 0, so an unset value means the end is included.
    /// </summary>
    public enum EndOrlCalcMode
    {
        INCLUDE = 0,
        OMIT = 1
    }

    public enum ReflectanceCalcMode
    {
        OFF = 0,
        AUTO = 1,
        MANUAL = 2
    }

    public enum SpanCalcMode
    {
        DBKM = 0,
        SPAN = 1,
    }

    public enum DeadZone
    {
        HR = 0,
        ER = 1
    }
}
