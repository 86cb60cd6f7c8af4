using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// A copied step (or application): its type, its XML and the files attached to it, from
    /// which createCommand builds an equal command under another parent.
    /// </summary>
    public class CopyData
    {
        CommandType m_Type;
        XmlDocument m_Doc;
        Dictionary<string, byte[]> m_Files;

        public CopyData(OBT editor, Command cmd)
        {
            m_Type = editor.CommandFactory.getCommandType(cmd.commandTag);

            m_Doc = new XmlDocument();
            XmlNode node = m_Doc.CreateElement(cmd.commandTag);
            cmd.toXML(m_Doc, node);
            m_Doc.AppendChild(node);

            Dictionary<string, Stream> files = new Dictionary<string, Stream>();
            cmd.CommandFiles(files);
            m_Files = new Dictionary<string, byte[]>();
            foreach (KeyValuePair<string, Stream> f in files)
            {
                if (f.Value == null) continue;
                MemoryStream ms = new MemoryStream();
                f.Value.CopyTo(ms);
                f.Value.Close();
                m_Files.Add(f.Key, ms.ToArray());
            }
        }

        public CommandType Type { get { return m_Type; } }

        /// <summary>
        /// Returns null when the step can't be rebuilt here (its type is not offered for the
        /// selected modules, or its content does not load).
        /// </summary>
        public Command createCommand(OBT editor, Command parent)
        {
            if (m_Type == null) return null;

            Command cmd = m_Type.createCommand(editor, parent);
            if (cmd == null || !cmd.fromXML(m_Doc, m_Doc.DocumentElement))
            {
                return null;
            }

            ApplicationCommand app = (cmd as ApplicationCommand) ?? (parent as ApplicationCommand);
            if (app != null)
            {
                foreach (KeyValuePair<string, byte[]> f in m_Files)
                {
                    string name = editor.FileWorkspace.SetApplicationFile(app.Folder, f.Key, new MemoryStream(f.Value));
                    cmd.FileCopied(f.Key, name);
                }
            }

            return cmd;
        }
    }
}
