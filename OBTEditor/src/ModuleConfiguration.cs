using System.Collections.Generic;
using System.Linq;

namespace OBTEditor
{
    class ModuleConfiguration
    {
        private List<List<string>> m_moduleModels;
        private List<List<int>> m_moduleTypes;
        private int m_controllerType;
        private int m_limitChargingCurrent;

        public ModuleConfiguration(List<List<string>> moduleModels, List<List<int>> moduleTypes, int controllerType)
        {
            m_moduleModels = moduleModels;
            m_moduleTypes = moduleTypes;
            m_controllerType = controllerType;
            m_limitChargingCurrent = 0;
        }

        public int getControllerType()
        {
            return m_controllerType;
        }

        public List<List<string>> getModuleModels()
        {
            return m_moduleModels;
        }

        public List<List<int>> getModuleTypes()
        {
            return m_moduleTypes;
        }

        public string getModuleTypeAsString()
        {
            string ret = "";
            // Example: [[A,B],[C]] gives "A/B + C"; models are separated by "/" within a group and
            // groups by " + ".
            foreach (var group in m_moduleModels.Select((val, index) => new { val, index }))
            {
                foreach (var module in group.val.Select((val,index) => new {val, index}))
                {
                    ret += module.val;
                    if (module.index + 1 < group.val.Count())
                        ret += "/";
                }
                if (group.index + 1 < m_moduleModels.Count())
                    ret += " + ";

            }
            return ret;
        }

        public int getLimitChargingCurrent()
        {
            return m_limitChargingCurrent;
        }

        public void setLimitChargingCurrent(int val)
        {
            m_limitChargingCurrent = val;
        }

        public bool containsModuleTypes(int foundControllerType, List<int> foundModuleTypes)
        {
            // Matches only when the controller type is equal, at least one module type was found,
            // and there are no more found types than supported groups.
            if( m_controllerType == foundControllerType &&
                foundModuleTypes.Count() > 0 &&
                m_moduleTypes.Count() >= foundModuleTypes.Count() )
            {
                bool foundMatchingModuleType = false;
                // It is enough for one found type to be in any supported group; the rest are not
                // checked.
                foreach (int foundModuleType in foundModuleTypes)
                {
                    foreach (List<int> supportedModuleTypes in m_moduleTypes)
                    {
                        if(supportedModuleTypes.Contains(foundModuleType))
                        {
                            foundMatchingModuleType = true;
                            break;
                        }
                    }
                    if (foundMatchingModuleType)
                        break;
                }
                return foundMatchingModuleType;
            }
            return false;
        }
    }
}
