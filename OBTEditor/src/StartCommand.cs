using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// This is the command factory for the StartCommand
    /// </summary>
    class StartCommandType : CommandType
    {
        public StartCommandType()
        {
            m_CommandTag = "Start";
            m_CommandName = Translator.ResourceMngr.GetString("CommandStartStartStr");
            m_CommandIcon = "Commands\\Start\\icon.png";
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
        }
        public void updateLanguageStrings() { commandName = Translator.ResourceMngr.GetString("CommandStartStartStr"); }
        public override Command createCommand(OBT editor, Command parent)
        {
            return new StartCommand(editor, parent);
        }
    }

    /// <summary>
    /// Starts the application's measurement: automatic (runs to its end), timed (runs for the
    /// given duration) or manual (runs until a Stop step).
    /// </summary>
    public class StartCommand : Command
    {
        /// <summary>
        /// Member names are saved with ToString and read back with Enum.TryParse, so renaming one
        /// stops saved files from loading.
        /// </summary>
        public enum RunModes { AUTO, TIMED, MANUAL };

        // Bits of ApplicationCommand.RunModes: the modes an application offers.
        public const uint AutoRun = 1;
        /// <summary>
        /// Powers of two, so modes combine with | and are tested with &amp;.
        /// </summary>
        public const uint TimedRun = 2;
        public const uint ManualRun = 4;
        public const uint VIPRun = 8;

        RunModes m_RunMode;
        uint m_Days;
        uint m_Hours;
        uint m_Minutes;
        uint m_Seconds;

        /// <summary>
        /// With a parent that is not an ApplicationCommand, or one offering no mode, the mode falls
        /// back to AUTO.
        /// </summary>
        public StartCommand(OBT e, Command parent)
            : base(e, parent)
        {
            m_CommandTag = "Start";
            m_CommandName = Translator.ResourceMngr.GetString("CommandStartStartStr");
            m_CommandIcon = "Commands\\Start\\icon.png";

            // The first mode the application offers; VIP runs as automatic.
            if (ModeEnabled(AutoRun | VIPRun)) m_RunMode = RunModes.AUTO;
            else if (ModeEnabled(TimedRun)) m_RunMode = RunModes.TIMED;
            else if (ModeEnabled(ManualRun)) m_RunMode = RunModes.MANUAL;
            else m_RunMode = RunModes.AUTO;
        }

        public override void updateLanguageStrings()
        {
            commandName = Translator.ResourceMngr.GetString("CommandStartStartStr");
            // The mode text is translated too, so it is re-notified with the name.
            NotifyPropertyChanged("ModeDescription");
        }

        bool ModeEnabled(uint mode)
        {
            ApplicationCommand app = m_Parent as ApplicationCommand;
            // The as cast yields null for other parents, so every mode then reads as disabled.
            return app != null && (app.RunModes & mode) != 0;
        }

        /// <summary>
        /// An application that offers only VIP runs still enables the automatic choice.
        /// </summary>
        public bool AutoEnabled { get { return ModeEnabled(AutoRun | VIPRun); } }
        public bool TimedEnabled { get { return ModeEnabled(TimedRun); } }
        public bool ManualEnabled { get { return ModeEnabled(ManualRun); } }

        public RunModes RunMode
        {
            get { return m_RunMode; }
            set
            {
                m_RunMode = value;
                NotifyPropertyChanged("RunMode");
                NotifyPropertyChanged("ModeDescription");
            }
        }

        public string ModeDescription
        {
            get
            {
                switch (m_RunMode)
                {
                    case RunModes.TIMED: return Translator.ResourceMngr.GetString("StartTimedStr");
                    case RunModes.MANUAL: return Translator.ResourceMngr.GetString("StartManualStr");
                    default: return Translator.ResourceMngr.GetString("StartAutoStr");
                }
            }
        }

        public uint Days { get { return m_Days; } set { m_Days = value; NotifyPropertyChanged("Days"); } }
        public uint Hours { get { return m_Hours; } set { m_Hours = value; NotifyPropertyChanged("Hours"); } }
        public uint Minutes { get { return m_Minutes; } set { m_Minutes = value; NotifyPropertyChanged("Minutes"); } }
        public uint Seconds { get { return m_Seconds; } set { m_Seconds = value; NotifyPropertyChanged("Seconds"); } }

        public uint Duration
        {
            // Total in seconds. Example: 1 day, 2 h, 3 min, 4 s gives ((1*24+2)*60+3)*60+4 =
            // 93784. The parts are not bounded, so 25 hours count as 90000 s.
            get { return ((m_Days * 24 + m_Hours) * 60 + m_Minutes) * 60 + m_Seconds; }
        }

        /// <summary>
        /// A timed start also writes the application's duration command with the duration in
        /// seconds in place of &lt;DUR&gt; or &lt;SEC&gt;.
        /// </summary>
        public override void toSetupXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode node = doc.CreateElement("Start");

            XmlNode n = doc.CreateElement("Mode");
            n.InnerText = m_RunMode.ToString();
            node.AppendChild(n);

            // Only a timed start carries Duration; automatic and manual starts write just the
            // mode.
            if (m_RunMode == RunModes.TIMED)
            {
                n = doc.CreateElement("Duration");
                n.InnerText = Duration.ToString();
                node.AppendChild(n);

                ApplicationCommand app = m_Parent as ApplicationCommand;
                if (app != null && app.DurationSCPI != "")
                {
                    n = doc.CreateElement("Command");
                    // Both placeholders get the same seconds value, e.g. a 90 s run puts "90" in
                    // place of each.
                    n.InnerText = app.DurationSCPI.Replace("<DUR>", Duration.ToString()).Replace("<SEC>", Duration.ToString());
                    node.AppendChild(n);
                }
            }

            parent.AppendChild(node);
        }

        public override void toXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode n = doc.CreateElement("Mode");
            n.InnerText = m_RunMode.ToString();
            parent.AppendChild(n);

            n = doc.CreateElement("Duration");
            // Saves the four parts colon-joined, e.g. "1:2:3:4", rather than the total, so each
            // field can be restored.
            n.InnerText = m_Days + ":" + m_Hours + ":" + m_Minutes + ":" + m_Seconds;
            parent.AppendChild(n);
        }

        public override bool fromXML(XmlDocument doc, XmlNode node)
        {
            RunModes mode;
            // Text that is not a mode name returns false before anything changes; numeric text
            // also parses.
            if (!System.Enum.TryParse(node.SelectSingleNode("Mode").InnerText, out mode))
            {
                return false;
            }
            RunMode = mode;

            string[] d = node.SelectSingleNode("Duration").InnerText.Split(':');
            // A wrong part count returns false after RunMode is already set; uint.Parse throws on
            // text that is not a non-negative number.
            if (d.Length != 4) return false;
            Days = uint.Parse(d[0]);
            Hours = uint.Parse(d[1]);
            Minutes = uint.Parse(d[2]);
            Seconds = uint.Parse(d[3]);
            return true;
        }
    }
}
