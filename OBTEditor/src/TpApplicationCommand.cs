using System.Collections.ObjectModel;
using System.Windows;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// Transport application whose resource list is filtered by the mode fields and by whether it
    /// is launched with OTN; ID and Name also change with the OTN flag.
    /// </summary>
    public abstract class TpApplicationCommand : ApplicationCommand
    {
        protected enum SingleMode { None = 0, Single = 1, SingleOnly12A = 2 };
        protected enum MultiMode { None = 0, Multi = 1 };
        protected enum NPortMode { None = 0, NPort = 1 };
        protected enum ZRMultiClientMode { None = 0, ZRPort = 1 };
        protected enum OTNMode { None = 0, OTN = 1, OTNOnly12A = 2 };

        protected bool       m_OTN;
        protected string     m_ID;
        protected string     m_Name;
        protected string     m_IDOTN;
        protected string     m_NameOTN;

        protected SingleMode m_SingleMode;
        protected MultiMode m_MultiMode;
        protected NPortMode m_NPortMode;
        protected ZRMultiClientMode m_ZRMultiClientMode;

        protected OTNMode    m_OTNMode;

        protected ObservableCollection<ModuleResource> m_Resources;

        public TpApplicationCommand(OBT editor, Command parent)
            :base(editor, parent)
        {
            m_OTN       = false;
            m_OTNMode   = OTNMode.None;
            m_SingleMode = SingleMode.None;
        }

        /// <summary>
        /// A SING1 resource must be the only selected resource on its module. A MULT resource may
        /// share its module with other MULT resources but with nothing else. Returns an empty
        /// string when the selection is valid.
        /// </summary>
        private string validateSingleResourceSelection()
        {
            foreach (ModuleResource r0 in AvailableResources)
            {
                if (r0.Selected && r0.ID.Contains("SING1"))
                {
                    foreach (ModuleResource r1 in AvailableResources)
                    {
                        // With two SING1 resources selected on one module, the error fires on the
                        // first one found, since each counts as the other's r1.
                        if (r1.Selected && r1 != r0 && r1.ModuleIndex == r0.ModuleIndex)
                            return validationError(string.Format(Translator.ResourceMngr.GetString("ValidateSingleResErr"),
                                                                 Translator.ResourceMngr.GetString(r0.Name),
                                                                 Translator.ResourceMngr.GetString(r1.Name)));
                    }
                }
                else if (r0.Selected && r0.ID.Contains("MULT"))
                {
                    foreach (ModuleResource r1 in AvailableResources)
                    {
                        if (!r1.ID.Contains("MULT") && r1.Selected && r1 != r0 && r1.ModuleIndex == r0.ModuleIndex)
                            return validationError(string.Format(Translator.ResourceMngr.GetString("ValidateSingleResErr"),
                                                                 Translator.ResourceMngr.GetString(r0.Name),
                                                                 Translator.ResourceMngr.GetString(r1.Name)));
                    }
                }
            }

            return "";
        }

        public override string validateCommand()
        {
            // The resource rule is checked before the base checks, so its message is the one
            // reported when both would fail.
            string err = validateSingleResourceSelection();
            if (err != "")
                return err;

            return base.validateCommand();
        }

        public override void toXML(XmlDocument doc, XmlNode parent)
        {
            // The OTN node is only written when the command supports OTN. fromXML uses the same
            // condition, so both sides must change together.
            if (m_OTNMode != OTNMode.None)
            {
                XmlNode node = doc.CreateElement("OTN");
                node.InnerText = LaunchWithOTN ? "true" : "false";
                parent.AppendChild(node);
            }

            base.toXML(doc, parent);
        }

        public override bool fromXML(XmlDocument doc, XmlNode node)
        {
            // LaunchWithOTN is set before base.fromXML so the resource list is filtered for the
            // saved OTN state before the base loads the rest.
            if (m_OTNMode != OTNMode.None)
                LaunchWithOTN = node.SelectSingleNode("OTN").InnerText.ToLower() == "true";

            return base.fromXML(doc, node);
        }

        public bool LaunchWithOTN
        {
            get { return m_OTN; }
            set
            {
                m_OTN = value;
                // Changing OTN rebuilds AvailableResources, so a SING1 resource only appears while
                // OTN is on and Single mode is enabled.
                setSingleFilteredResources();
                NotifyPropertyChanged("LaunchWithOTN");
            }
        }

        public void setSingleFilteredResources()
        {
            ObservableCollection<ModuleResource> new_selection = new ObservableCollection<ModuleResource>();

            // Rules in order: SING1 needs OTN plus a Single mode; MULT needs Multi mode; other
            // resources are filtered by OTN first, then NPort, then ZR multi client, then the OTN
            // only 12A setting. Only the first matching mode applies.
            foreach (ModuleResource r in m_Resources)
            {
                if (r.ID.Contains("SING1"))
                {
                    if (m_OTN && m_SingleMode != SingleMode.None)
                        new_selection.Add(r);
                }
                else if (r.ID.Contains("MULT"))
                {
                    if (m_MultiMode != MultiMode.None)
                        new_selection.Add(r);
                }
                else
                {
                    if (m_OTN)
                    {
                        // With OTN on and SingleOnly12A set, resources on 12A/13A modules are
                        // dropped.
                        if (!Transport.is12A13A(r.ModuleType) ||
                             m_SingleMode != SingleMode.SingleOnly12A)
                            new_selection.Add(r);
                    }
                    else if (m_NPortMode != NPortMode.None)
                    {
                        if (r.ID.Contains("PORT1") && Transport.is14A15A(r.ModuleType))
                            new_selection.Add(r);
                    }
                    else if (m_ZRMultiClientMode != ZRMultiClientMode.None)
                    {
                        if (r.ID.Contains("PORT1") && Transport.is14B(r.ModuleType))
                            new_selection.Add(r);
                    }
                    else
                    {
                        if (!Transport.is12A13A(r.ModuleType) ||
                             m_OTNMode != OTNMode.OTNOnly12A)
                            new_selection.Add(r);
                    }
                }
            }

            // A new collection is assigned every time, so bindings get a fresh list rather than in
            // place edits.
            AvailableResources = new_selection;
        }

        // visible to plus OTN
        public Visibility PlusOtnVisible
        {
            get
            {
                if(m_OTNMode == OTNMode.None)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        public override string ID
        {
            get
            {
                if (!m_OTN)
                    return m_ID;
                else
                    return m_IDOTN;
            }
        }

        public override string Name
        {
            get
            {
                if (!m_OTN)
                    return m_Name;
                else
                    return m_NameOTN;
            }
        }

        // we need to filter the resources
        public ObservableCollection<ModuleResource> AvailableResourcesTP
        {
            set
            {
                // m_Resources holds the unfiltered list. It has to be set before LaunchWithOTN or
                // setSingleFilteredResources runs, because they loop over it.
                m_Resources = value;
                setSingleFilteredResources();
            }
        }
    }
}
