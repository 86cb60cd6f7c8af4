namespace OTDREditor
{
    /// <summary>
    /// Values are explicit, so reordering members leaves stored numbers unchanged.
    /// </summary>
    public enum TestMode
    {
        Auto = 0,
        Manual = 1
    }

    public enum FiberMode
    {
        MM = 0,
        SM = 1,
        /// <summary>
        /// All is a separate value 2, not a bitwise combination of MM and SM.
        /// </summary>
        All = 2
    }

    public enum Reso
    {
        Low = 0,
        Medium = 1,
        High = 2
    }
}
