namespace OBTEditor
{
    /// <summary>
    /// Controller (main frame) type numbers, as written in the ControllerType elements of
    /// ModuleConfigurations.xml.
    /// </summary>
    public class Controller
    {
        public const int TypeMT1000A = 1;
        public const int TypeMT1040A = 2;
    }
}
