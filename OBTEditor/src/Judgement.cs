using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// How a judge step decides pass or fail: an SCPI query compared with an expected value, or a
    /// script. Subclasses give the query, value or script and their own XML.
    /// </summary>
    public class Judgement : INotifyPropertyChanged
    {
        /// <summary>
        /// The constructor starts every judgement as SCRIPT.
        /// </summary>
        public enum JudgeModes { SCRIPT, SCPI };

        protected OBT m_Editor;
        protected string m_ID;
        protected string m_Name;
        protected JudgeModes m_JudgeMode;

        public Judgement(OBT editor, string id, string name)
        {
            m_Editor = editor;
            m_ID = id;
            m_Name = name;
            m_JudgeMode = JudgeModes.SCRIPT;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(info));
            }
            // Every notification marks the scenario unsaved, even when nobody is subscribed.
            m_Editor.Changed();
        }

        public string ID { get { return m_ID; } }
        public string Name { get { return m_Name; } }
        public JudgeModes JudgeMode { get { return m_JudgeMode; } }

        /// <summary>
        /// These base values are empty; the subclasses give the real query, value and script.
        /// </summary>
        public virtual string Scpi { get { return ""; } }
        public virtual string ScpiValue { get { return ""; } }
        public virtual string Script { get { return ""; } }
        public virtual object DetailControl { get { return null; } }

        public override string ToString()
        {
            return m_Name;
        }

        /// <summary>
        /// An empty string means no error, the same rule OBT.Validate uses.
        /// </summary>
        public virtual string validateJudgement() { return ""; }
        public virtual void unselected() { }
        public virtual void removed() { }
        public virtual void toXML(XmlDocument doc, XmlNode parent) { }
        public virtual void fromXML(XmlDocument doc, XmlNode node) { }
        public virtual void toSetupXML(XmlDocument doc, XmlNode parent) { }
        /// <summary>
        /// LoadOBCFG calls this with a file's saved name and the name it got in the workspace.
        /// </summary>
        public virtual void FileCopied(string file, string rename) { }
        /// <summary>
        /// SaveOBCFG closes each stream added here after copying it and skips null entries.
        /// </summary>
        public virtual void CommandFiles(Dictionary<string, Stream> files) { }
    }
}
