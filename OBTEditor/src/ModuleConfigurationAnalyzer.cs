using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// Holds the supported module configurations and available modules read from
    /// ModuleConfigurations.xml; the file is read once, in the constructor, and the lists are never
    /// reloaded.
    /// </summary>
    class ModuleConfigurationAnalyzer
    {
        private List<ModuleConfiguration> m_supportedModuleConfigurations = null;
        private bool m_xmlReadSucceeded = false;
        private ObservableCollection<Module> m_availModules = null;

        // Xml module configuration file
        private const string m_FileName                  = "ModuleConfigurations.xml";
        // Xml tag
        private const string XmlTag_ConfigurationList       = "ConfigurationList";
        private const string XmlTag_Configuration           = "Configuration";
        private const string XmlTag_ControllerType          = "ControllerType";
        private const string XmlTag_ModuleModels            = "ModuleModels";
        private const string XmlTag_ModuleTypes             = "ModuleTypes";
        private const string XmlTag_LimitCharging           = "LimitCharging";
        private const string XmlTag_ModuleList              = "ModuleList";
        private const string XmlTag_Module                  = "Module";
        private const string XmlTag_ModuleType              = "ModuleType";
        private const string XmlTag_Model                   = "Model";
        private const string XmlTag_Description             = "Description";
        private const string XmlTag_Resources               = "Resources";
        private const string XmlTag_Resource                = "Resource";
        private const string XmlTag_Argument                = "Argument";
        private const string XmlTag_Type                    = "Type";
        private const string XmlTag_Group                   = "Group";
        private const string XmlTag_Interface               = "Interface";

        public ModuleConfigurationAnalyzer()
        {
            m_availModules = new ObservableCollection<Module>();
            m_supportedModuleConfigurations = new List<ModuleConfiguration>();

            // Read the file
            m_xmlReadSucceeded = readModuleConfiguration();
        }

        public bool areConfigurationsLoaded()
        {
            if (m_supportedModuleConfigurations.Count > 0) return true;
            else return false;
        }

        public bool getReadSucceeded()
        {
            return m_xmlReadSucceeded;
        }

        public ObservableCollection<Module> getAvailModules()
        {
            return m_availModules;
        }

        // Find out if found modules create a supported configuration
        public int findSupportedModuleConfiguration(int contType, List<int> foundModTypes, bool lastModule)
        {
            int index = -1;
            bool foundConf;
            int vectorSize;
            int i, j;
            for (i = 0; i < m_supportedModuleConfigurations.Count; i++)
            {
                // A partial scan accepts any configuration with at least as many slots as modules
                // found so far, so it can still be completed; on the last module the slot count
                // must match exactly.
                if (false == lastModule && m_supportedModuleConfigurations[i].getModuleTypes().Count >= foundModTypes.Count ||
                    (lastModule && m_supportedModuleConfigurations[i].getModuleTypes().Count == foundModTypes.Count))
                {
                    if (m_supportedModuleConfigurations[i].getControllerType() == contType)
                    {
                        foundConf = true;
                        // Found types are matched slot by slot in order: found type j must appear
                        // among the allowed types of slot j, so the same modules in a different
                        // order do not match.
                        for (j = 0; j < foundModTypes.Count; j++)
                        {
                            vectorSize = m_supportedModuleConfigurations[i].getModuleTypes()[j].Count;
                            if (!m_supportedModuleConfigurations[i].getModuleTypes()[j].Contains(foundModTypes[j]))
                            {
                                foundConf = false;
                                break;
                            }
                        }

                        // An empty list of found types never selects a configuration, even though
                        // the slot loop would accept it.
                        if (foundConf == true && foundModTypes.Count > 0)
                        {
                            index = i;
                        }
                    }
                }

                // The first matching configuration in file order wins, so the order of entries in
                // the XML decides which index is returned.
                if (index >= 0)
                    break;
            }

            if (index >= 0)
            {
                // The limit-charging value of the chosen configuration can still reject it: a
                // value of 4 or more always turns the result into -1.
                int reqLimitChargingState = m_supportedModuleConfigurations[index].getLimitChargingCurrent();

                // This is always true here, so values 2 and 3 never reject; only values of 4 and
                // above do.
                bool meetsLimitCharging = true;
                if (((reqLimitChargingState == 2) || (reqLimitChargingState == 3)) && (!meetsLimitCharging) ||
                    (reqLimitChargingState >= 4))
                {
                    index = -1;
                }
            }
            return index;
        }

        // Get all supported configurations for passed controller type and found module types
        public string getSupportedModuleConfigurations(int contType, List<int> foundModTypes)
        {
            string retStr = "";
            // These two controller types return a fixed string and skip the configuration list
            // entirely.
            if (contType == Controller.TypeMT1000A)
            {
                retStr = "3";
            }
            else if (contType == Controller.TypeMT1040A)
            {
                retStr = "4";
            }
            else
            {
                bool foundConf;
                for (int i = 0; i < m_supportedModuleConfigurations.Count; i++)
                {
                    ModuleConfiguration checkCfg = m_supportedModuleConfigurations[i];

                    foundConf = checkCfg.containsModuleTypes(contType,foundModTypes);

                    if (foundConf == true)
                    {
                        retStr += checkCfg.getModuleTypeAsString();
                        // A newline is added only when another configuration follows, so one match
                        // yields a single line; if the last configuration does not match, the text
                        // can end with a newline.
                        if (i + 1 < m_supportedModuleConfigurations.Count)
                        {
                            retStr += "\n";
                        }
                    }
                }
            }
            return retStr;
        }
        
        /// <summary>
        /// Returns false when the file is missing, or when either list fails to parse; the module
        /// list is read only after the configuration list succeeds. A malformed XML file throws
        /// from Load rather than returning false.
        /// </summary>
        private bool readModuleConfiguration()
        {
            // Get the path to ModuleConfigurations.xml: it ships in the ModuleConfigurations folder
            // beside this assembly (the program's folder for the GUI; also found from other hosts
            // of the library, e.g. a test runner, and with any path separator).
            string path = Path.Combine(Path.GetDirectoryName(typeof(ModuleConfigurationAnalyzer).Assembly.Location), "ModuleConfigurations", m_FileName);

            // Check if the file exists
            if (File.Exists(path) == false)
            {
                return false;
            }

            // Open the file
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities and DTD references in the file are not fetched.
            doc.XmlResolver = null;
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                doc.Load(fs);
            }

            // Get the top-level element
            XmlElement root = doc.DocumentElement;

            // Module configurations
            XmlNode configurationList = root.SelectSingleNode(XmlTag_ConfigurationList);
            // If the root has no ConfigurationList child, SelectSingleNode returns null and the
            // Name check in processConfigurationList throws.
            bool result = processConfigurationList(configurationList);
            if (result == true)
            {
                // List of available modules
                XmlNode moduleList = root.SelectSingleNode(XmlTag_ModuleList);
                result = processModuleList(moduleList);
            }

            return result;
        }

        // Process list of available modules
        private bool processModuleList(XmlNode moduleListElement)
        {
            // A missing ModuleList makes SelectSingleNode return null, so this access throws
            // instead of returning false.
            if (moduleListElement.Name != XmlTag_ModuleList)
            {
                return false;
            }

            if (moduleListElement.HasChildNodes == false)
            {
                return false;
            }

            // Non-element children such as comments and whitespace are skipped, as are elements
            // with any other name.
            foreach (XmlNode childNode in moduleListElement.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element && childNode.Name == XmlTag_Module)
                {
                    bool modRes = true;
                    int modCount = 0;

                    // Multiple types read in
                    while (modRes == true)
                    {
                        // With three controller types, indexes 0, 1 and 2 succeed and index 3
                        // returns false, which ends the loop.
                        Module mod = processModule(childNode, modCount, out modRes);
                        if (modRes == false)
                        {
                            break;
                        }

                        // Add to list
                        m_availModules.Add(mod);

                        modCount++;
                    }
                }
            }
            return true;
        }

        // Process available module
        private Module processModule(XmlNode moduleElement, int modcnt, out bool ok)
        {
            // ok stays false on every early return, and the caller uses it to stop its loop.
            ok = false;
            if (moduleElement.HasChildNodes == false)
            {
                return null;
            }

            string ct = "";
            string mt = "";
            string m = "";
            string d = "";
            string g = "";
            List<string> interfaces = new List<string>();
            List<Resource> res = new List<Resource>();

            // Get list of child elements
            foreach (XmlNode childNode in moduleElement.ChildNodes)
            {
                // Unknown element names fall through the switch unnoticed; a repeated tag
                // overwrites the earlier value, except Interface, whose values accumulate.
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    // Get name
                    String name = childNode.Name;
                    string innerText = childNode.InnerText;

                    // Process
                    switch (name)
                    {
                        case XmlTag_ControllerType:
                            ct = innerText;
                            break;

                        case XmlTag_ModuleType:
                            mt = innerText;
                            break;

                        case XmlTag_Model:
                            m = innerText;
                            break;

                        case XmlTag_Description:
                            d = innerText;
                            break;

                        case XmlTag_Group:
                            g = innerText;
                            break;

                        case XmlTag_Interface:
                            // Split the inner text
                            string[] ifaces = innerText.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string iface in ifaces)
                            {
                                interfaces.Add(iface);
                            }
                            break;

                        case XmlTag_Resources:
                            // A Resources block that reports failure discards the whole module,
                            // even one earlier in the loop.
                            bool result = processResources(childNode, ref res);
                            // Something went wrong
                            if (result == false)
                            {
                                ok = false;
                                return null;
                            }
                            break;
                    }
                }
            }

            // Create module class

            // Split controller type and module type
            string[] cts = ct.Split(new char[] { ',' });

            // Proper module
            int i;
            for (i = 0; i < cts.Length; i++)
            {
                if (modcnt == i)
                {
                    // Create return storage
                    int controllerType;
                    int moduleType;
                    // This parse of the full text fails whenever several types are listed; the
                    // module is rejected only when this and the module type parse both fail.
                    bool parsed1 = int.TryParse(ct, out controllerType);
                    bool parsed2 = int.TryParse(mt, out moduleType);
                    if (parsed1 == false && parsed2 == false)
                    {
                        // Something went wrong
                        ok = false;
                        return null;
                    }
                    // If ModuleType did not parse, moduleType is 0 and the module is still
                    // accepted.
                    ok = true;

                    // Controller type of this module entry
                    int.TryParse(cts[i], out controllerType);
                    return new Module(controllerType, moduleType, m, d, g, interfaces, res);
                }
            }

            // Something went wrong
            ok = false;
            return null;
        }

        // Process resources
        private bool processResources(XmlNode resourcesElement, ref List<Resource> resources)
        {
            // The result is that of the last Resource element only; an earlier failure is
            // overwritten by a later success.
            bool retVal = false;

            if (resourcesElement.HasChildNodes == false)
            {
                return false;
            }

            // Get list of child elements
            foreach (XmlNode childNode in resourcesElement.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    // Get name
                    String name = childNode.Name;
                    string innerText = childNode.InnerText;

                    // a resource tag will have two items: a type and an argument
                    if (childNode.Name == XmlTag_Resource)
                    {
                        // Variables used to create a resource
                        string argument = "";
                        string type = "";

                        // Process children
                        retVal = processResource(childNode, ref argument, ref type);

                        // Create a resource
                        Resource r = new Resource(argument, type);

                        // Append to resources
                        resources.Add(r);
                    }
                }
            }
            return retVal;
        }

        // Process resource
        private bool processResource(XmlNode resourceElement, ref String argument, ref String type)
        {
            if (resourceElement.HasChildNodes == false)
            {
                return false;
            }

            bool retVal = true;

            // Get list of child elements
            foreach (XmlNode childNode in resourceElement.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    // Get name
                    String name = childNode.Name;
                    string innerText = childNode.InnerText;

                    // Process
                    switch (name)
                    {
                        case XmlTag_Argument:
                            argument = innerText;
                            break;

                        case XmlTag_Type:
                            type = innerText;
                            break;

                        default:
                            // Any child other than Argument or Type marks the resource as failed,
                            // but the remaining children are still read.
                            retVal = false;
                            // Something went wrong
                            break;
                    }
                }
            }

            return retVal;
        }

        // Process list of configurations
        private bool processConfigurationList(XmlNode configurationListElement)
        {
            if (configurationListElement.Name != XmlTag_ConfigurationList)
            {
                return false;
            }

            if (configurationListElement.HasChildNodes == false)
            {
                return false;
            }

            foreach (XmlNode childNode in configurationListElement.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element && childNode.Name == XmlTag_Configuration)
                {
                    // The result is ignored, so a bad configuration is skipped and loading carries
                    // on; an empty list still returns true.
                    processConfiguration(childNode);
                }
            }
            return true;
        }

        // Process single configuration
        private bool processConfiguration(XmlNode configurationElement)
        {
            if (configurationElement.HasChildNodes == false)
            {
                return false;
            }

            string controllerTypeStr = "";
            string moduleModelsStr = "";
            string moduleTypesStr = "";
            string limitChargingStr = "";

            // Get list of child elements
            foreach (XmlNode childNode in configurationElement.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    // Get name
                    String name = childNode.Name;
                    string innerText = childNode.InnerText;

                    // Process
                    switch (name)
                    {
                        case XmlTag_ControllerType:
                            controllerTypeStr = innerText;
                            break;

                        case XmlTag_ModuleModels:
                            moduleModelsStr = innerText;
                            break;

                        case XmlTag_ModuleTypes:
                            moduleTypesStr = innerText;
                            break;

                        case XmlTag_LimitCharging:
                            limitChargingStr = innerText;
                            break;
                    }
                }
            }

            // Create configuration
            if (controllerTypeStr.Length > 0 &&
                moduleModelsStr.Length > 0 &&
                moduleTypesStr.Length > 0 &&
                limitChargingStr.Length > 0)
            {
                addConfiguration(controllerTypeStr, moduleModelsStr, moduleTypesStr, limitChargingStr);
            }
            return true;
        }

        // Adds the module configuration vector
        private void addConfiguration(string controllerTypeStr, string moduleModelsStr, string moduleTypesStr, string limitChargingStr)
        {
            int controllerType = 0;
            int limitCharging = 0;
            List<List<string>> moduleModels = new List<List<string>>();
            List<List<int>> moduleTypes = new List<List<int>>();

            // Controller type
            bool converted = int.TryParse(controllerTypeStr, out controllerType);
            if (converted == true)
            {
                // Parse model strings (splits supported modules into a string list)
                string[] models = moduleModelsStr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string model in models)
                {
                    // Split the module models
                    string[] modelTypes = model.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> modelTypesList = new List<string>();
                    foreach (string modelType in modelTypes)
                    {
                        modelTypesList.Add(modelType);
                    }
                    moduleModels.Add(modelTypesList);
                }

                // Parse module type strings (splits supported modules into a Int list)
                string[] mtypes = moduleTypesStr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string mtype in mtypes)
                {
                    // Split the module types
                    string[] modTypes = mtype.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                    List<int> modTypeList = new List<int>();
                    foreach (string modType in modTypes)
                    {
                        int im = 0;
                        bool converted_im = int.TryParse(modType, out im);
                        // One bad type number stops its own slot and, through converted, drops the
                        // whole configuration, though the remaining slots are still parsed.
                        if (converted_im == false)
                        {
                            converted = false;
                            break;
                        }
                        modTypeList.Add(im);
                    }
                    moduleTypes.Add(modTypeList);
                }

                // Compare sizes
                if (converted == true)
                {
                    converted = false;
                    // Models and types must describe the same number of slots; otherwise the
                    // configuration is dropped.
                    if (moduleModels.Count == moduleTypes.Count)
                    {
                        converted = true;
                    }

                    // Convert limit charging
                    if (converted == true)
                    {
                        converted = int.TryParse(limitChargingStr, out limitCharging);
                        if (converted == true)
                        {
                            ModuleConfiguration cfg = new ModuleConfiguration(moduleModels, moduleTypes, controllerType);
                            cfg.setLimitChargingCurrent(limitCharging);
                            m_supportedModuleConfigurations.Add(cfg);
                        }
                    }
                }
            }
        }
    }
}
