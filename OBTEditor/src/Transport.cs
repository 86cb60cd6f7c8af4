using System.Collections.ObjectModel;

namespace OBTEditor
{
    class Transport
    {
        public static ObservableCollection<Judgement> commonTransportJudgements(OBT editor)
        {
            // A new collection is built on every call, so callers can change it without affecting
            // one another.
            return new ObservableCollection<Judgement> { new SimpleScpiJudge(editor, "SUMMARY", "Summary", "MEAS:RES:SUMM?", "Pass") };
        }

        public static bool isMT1000(Module module)
        {
            return (module.ControllerType == Controller.TypeMT1000A);
        }

        public static bool isTransportModule(Module module)
        {
            return module.ModuleGroup.Contains("Transport");
        }

        public static bool isTransport10GModule(Module module)
        {
            return module.ModuleInterfaces.Contains("10G");
        }

        public static bool is10GModuleTypesWithElectrical(Module module)
        {
            return module.ModuleInterfaces.Contains("RJ45");
        }

        public static bool is10GModuleTypesWith40G100G(Module module)
        {
            // Both 40G and 100G must be listed; having only one is not enough.
            return ((module.ModuleInterfaces.Contains("40G")) & (module.ModuleInterfaces.Contains("100G")));
        }

        public static bool is12A13A(int module)
        {
            // These checks compare the numeric module type codes, as used by
            // ModuleResource.ModuleType.
            return (module == 4 || module == 6);
        }
        public static bool is14A15A(int module)
        {
            // Type 43 matches here as well as in is14B.
            return (module == 9 || module == 40 || module == 43);
        }
        public static bool is14B(int module)
        {
            return (module == 43);
        }
    }
}
