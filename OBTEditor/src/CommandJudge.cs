using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// This is the command factory for a judge
    /// </summary>
    class JudgeCommandType : CommandType
    {
        public JudgeCommandType()
        {
            m_CommandTag = "Judge";
            m_CommandName = Translator.ResourceMngr.GetString("CommandJudgeJudgeStr");
            m_CommandIcon = "Commands\\Judge\\icon.png";
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
        }
        public void updateLanguageStrings() { commandName = Translator.ResourceMngr.GetString("CommandJudgeJudgeStr"); }
        public override Command createCommand(OBT editor, Command parent)
        {
            return new JudgeCommand(editor, parent);
        }
    }

    /// <summary>
    /// This command judges the result of a test
    /// It is responsible for understanding the result of a test, comparing it to an expected value and resulting with a Pass or Fail
    /// </summary>
    public class JudgeCommand : Command
    {
        Judgement m_Judgement;
        ObservableCollection<Judgement> m_Judgements;
        string m_Comment;

        public JudgeCommand(OBT e, Command parent)
            : base(e, parent)
        {
            m_CommandTag = "Judge";
            m_CommandName = Translator.ResourceMngr.GetString("CommandJudgeJudgeStr");
            m_CommandIcon = "Commands\\Judge\\icon.png";
            // The parent application command gives each judge step a new list of its judgements,
            // and the step adds its own custom judge to it. This cast assumes the parent is an
            // ApplicationCommand.
            m_Judgements = (m_Parent as ApplicationCommand).getJudgements();

            m_Judgements.Add(new CustomJudge(m_Editor));

            // Sync analysis is offered only when the parent is an ethernet sync test application.
            if (parent is EthSyncTestApplication)
            {
                m_Judgements.Add(new SyncAnalysisJudge(m_Editor, parent));
            }



            // The first entry of the list becomes the default selection: the application's first
            // judgement, or this step's custom judge when the application offers none.
            m_Judgement = m_Judgements[0];
            m_Comment = "";
        }

        public override void updateLanguageStrings()
        {
            // The localised name is refreshed only while no comment overrides it.
            if (m_Comment != null && m_Comment.Length <= 0)
            {
                commandName = Translator.ResourceMngr.GetString("CommandJudgeJudgeStr");
            }
        }

        public override void toSetupXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode subNode;

            XmlNode node = doc.CreateElement("Judgement");

            subNode = doc.CreateElement("Type");
            // The setup type is SYNC_ANALYSIS for sync analysis, AUTO for a query-based judgement
            // and MANUAL otherwise. The content written below follows the same three-way choice,
            // so the two checks must stay in step.
            if (m_Judgement is SyncAnalysisJudge)
            {
                subNode.InnerText = "SYNC_ANALYSIS";
            }else
            {
                subNode.InnerText = m_Judgement.JudgeMode == Judgement.JudgeModes.SCPI ? "AUTO" : "MANUAL";
            }
            
            node.AppendChild(subNode);

            if (m_Judgement is SyncAnalysisJudge)
            {
                (m_Judgement as SyncAnalysisJudge).toSetupXML(doc, node);
            }else if (m_Judgement.JudgeMode == Judgement.JudgeModes.SCPI)
            {
                subNode = doc.CreateElement("JudgeCommand");
                subNode.InnerText = m_Judgement.Scpi;
                node.AppendChild(subNode);

                subNode = doc.CreateElement("ExpectedValue");
                subNode.InnerText = m_Judgement.ScpiValue;
                node.AppendChild(subNode);
            }
            else
            {
                subNode = doc.CreateElement("Script");
                // Scripts go through the code helper rather than InnerText so their text is
                // written in the form that helper uses.
                Utilities.codeToXML(doc, subNode, m_Judgement.Script);
                node.AppendChild(subNode);
            }

            parent.AppendChild(node);
        }

        public override void toXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode node = doc.CreateElement("comment");
            node.InnerText = m_Comment;
            parent.AppendChild(node);

            node = doc.CreateElement("ID");
            node.InnerText = m_Judgement.ID;
            parent.AppendChild(node);

            m_Judgement.toXML(doc, parent);
        }

        public override bool fromXML(XmlDocument doc, XmlNode node)
        {
            
            XmlNode item = node.SelectSingleNode("comment");
            if (item != null)
            {
                Comment = item.InnerText;
            }

            // The ID element is required. If it is absent, this line throws rather than returning
            // false.
            string readID = node.SelectSingleNode("ID").InnerText;

            // The first judgement whose ID matches is selected and restores its own data. If none
            // matches, the current selection is kept and false is returned.
            foreach(Judgement judge in m_Judgements)
            {
                if (judge.ID == readID)
                {
                    m_Judgement = judge;
                    m_Judgement.fromXML(doc, node);
                    return true;
                }
            }


            return false;
        }


        public override string validateCommand()
        {
            // Validation is delegated to the selected judgement through the Judgement property.
            string error = Judgement.validateJudgement();
            if (error != "")
            {
                return validationError(error);
            }
            return "";
        }

        public override void removed()
        {
            // Every judgement in the shared list is notified, not only the selected one.
            foreach(Judgement judge in m_Judgements)
            {
                judge.removed();
            }
        }

        public override void CommandFiles(Dictionary<string, Stream> files)
        {
            m_Judgement.CommandFiles(files);
        }

        public override void FileCopied(string file, string rename)
        {
            m_Judgement.FileCopied(file, rename);
        }

        public string getScript()
        {
            string script = "";
            // Only a custom judge has a script; any other selection yields an empty string.
            if(Judgement is CustomJudge)
            {
                script = (Judgement as CustomJudge).CustomScript;
            }
            return script;
        }

        
        public ObservableCollection<Judgement> Judgements { get { return m_Judgements; } }

        public Judgement Judgement 
        { 
            get { return m_Judgement; }
            set
            {
               // The previous selection is told it is no longer selected before it is replaced.
               // Both visibility properties are raised because they derive from the selected ID.
               if(m_Judgement != value)
               {
                    m_Judgement.unselected();
                    m_Judgement = value;
                    NotifyPropertyChanged("Judgement");
                    NotifyPropertyChanged("CustomVisible");
                    NotifyPropertyChanged("DefinedVisible");
               }
            }
        }

        /// <summary>
        /// The custom judge (CUSTOM_JUDGE) selects the custom script view; every other ID shows the
        /// predefined view.
        /// </summary>
        public Visibility CustomVisible { get { return (m_Judgement.ID == "CUSTOM_JUDGE") ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility DefinedVisible { get { return (m_Judgement.ID != "CUSTOM_JUDGE") ? Visibility.Visible : Visibility.Collapsed; } }

        public string Comment 
        { 
            get { return m_Comment; }
            set
            {
                m_Comment = value;

                // An empty comment restores the localised default name; otherwise the name is the
                // comment cut to 10 characters plus an ellipsis. For example, "Check voltage"
                // becomes "Check volt...". A null comment reaches the else branch, where reading
                // Length throws.
                if(m_Comment != null && m_Comment.Length <= 0)
                {
                    commandName = Translator.ResourceMngr.GetString("CommandJudgeJudgeStr");
                }else
                {
                    string str = m_Comment;
                    if (str.Length > 10)
                    {
                        str = str.Substring(0, 10) + "...";
                    }
                    commandName = str;
                }
               
            }
        }
       
    }
}
