namespace OBTEditor
{
    class Utility
    {
        /// <summary>
        /// Every module qualifies; the argument is ignored.
        /// </summary>
        public static bool isUtilityCanUse(Module module)
        {
            return true;
        }
    }
}
