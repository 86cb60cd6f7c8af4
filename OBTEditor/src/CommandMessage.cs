using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Xml;

namespace OBTEditor
{
    /// <summary>
    /// This is the command facroty for a MessageCommand
    /// </summary>
    class MessageCommandType : CommandType
    {
        public MessageCommandType()
        {
            m_CommandTag = "Message";
            m_CommandName = Translator.ResourceMngr.GetString("CommandMessageMessageStr");
            m_CommandIcon = "Commands\\Message\\icon.png";
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
        }
        public void updateLanguageStrings() { commandName = Translator.ResourceMngr.GetString("CommandMessageMessageStr"); }
        public override Command createCommand(OBT editor, Command parent)
        {
            return new MessageCommand(editor, parent);
        }
    }

    /// <summary>
    /// This command prompts the user with a message
    /// It may be an information message from the Engineer or a prompt requiring a response from the user to continue
    /// </summary>
    public class MessageCommand : Command
    {
        string m_Title;
        string m_Prompt;
        string m_ImageName;

        BitmapImage m_MessageImage;

        public MessageCommand(OBT e, Command parent)
            : base(e, parent)
        {
            m_CommandTag = "Message";
            m_CommandName = Translator.ResourceMngr.GetString("CommandMessageMessageStr");
            m_CommandIcon = "Commands\\Message\\icon.png";

            m_Title = "";
            m_Prompt = "";
            m_ImageName = "";
        }

        public override void updateLanguageStrings()
        {
            commandName = Translator.ResourceMngr.GetString("CommandMessageMessageStr");
        }

        public override void removed()
        {
            // The image file lives in the parent application folder, so it is deleted when the
            // step is removed.
            string folder = (m_Parent as ApplicationCommand).Folder;
            if (m_ImageName != "")
            {
                m_Editor.FileWorkspace.DeleteApplicationFile(folder, m_ImageName);
            }
        }

        public override void toSetupXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode node = doc.CreateElement("Message");

            // The setup form wraps the same Title, Prompt and Image fields in a Message element.
            toXML(doc, node);

            parent.AppendChild(node);
        }

        public override void toXML(XmlDocument doc, XmlNode parent)
        {
            XmlNode node = doc.CreateElement("Title");
            node.InnerText = Title;
            parent.AppendChild(node);

            node = doc.CreateElement("Prompt");
            node.InnerText = Prompt;
            parent.AppendChild(node);

            node = doc.CreateElement("Image");
            node.InnerText = ImageName;
            parent.AppendChild(node);
        }

        public override bool fromXML(XmlDocument doc, XmlNode node)
        {

            // All three elements are required. Setting ImageName here also reloads the image from
            // the workspace.
            Title = node.SelectSingleNode("Title").InnerText;
            Prompt = node.SelectSingleNode("Prompt").InnerText;
            ImageName = node.SelectSingleNode("Image").InnerText;

            return true;
        }

        public override string validateCommand()
        {
            // A title is required, and a message needs either a prompt or an image. Image names
            // must pass the English-only check.
            if (Title == "")
            {
                return validationError(Translator.ResourceMngr.GetString("MessageErrorMsg1"));
            }
            else if (Prompt == "" && ImageName == "")
            {
                return validationError(Translator.ResourceMngr.GetString("MessageErrorMsg2"));
            }
            else if (!Utilities.isEnglishName(ImageName))
            {
                return validationError(Translator.ResourceMngr.GetString("MessageImageStr"), Translator.ResourceMngr.GetString("EnglishOnlyStr"));
            }
            return "";
        }


        public string Title
        {
            get { return m_Title; }
            set 
            {
                if (m_Title != value)
                {
                    m_Title = value;
                    NotifyPropertyChanged("Title");
                }
            }
        }
        public string Prompt
        {
            get { return m_Prompt; }
            set 
            {
                if (m_Prompt != value)
                {
                    m_Prompt = value;
                    NotifyPropertyChanged("Prompt");
                }
            }
        }
        public string ImageName 
        { 
            get { return m_ImageName; }
            set
            {
                // The image is reloaded on every assignment, even when the value is unchanged.
                m_ImageName = value;
                loadImage();
                NotifyPropertyChanged("ImageName");
            }
        }

        private void loadImage()
        {
            // For an empty name, a fresh uninitialised bitmap is left in place, so the displayed
            // image is cleared.
            m_MessageImage = new BitmapImage();
            if (ImageName == null || ImageName.Equals(""))
            {

            }
            else if (GetImageStream() != null)
            {

                m_MessageImage.BeginInit();
                m_MessageImage.StreamSource = GetImageStream();
                // OnLoad reads the whole stream during EndInit, and freezing then makes the bitmap
                // usable across threads.
                m_MessageImage.CacheOption = BitmapCacheOption.OnLoad;
                m_MessageImage.EndInit();
                m_MessageImage.Freeze();
            }
        }

        public bool SetImage(string iconPath)
        {
            // The file is opened read-only and closed after copying, whether or not it held a
            // valid image.
            System.IO.FileStream fStream = new System.IO.FileStream(iconPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            bool success = SetImage(fStream, System.IO.Path.GetFileName(iconPath));
            fStream.Close();
            return success;
        }

        public bool SetImage(Stream iconStream, string iconName)
        {
            try
            {
                // Decoding is used only to reject data that is not an image. The position is
                // rewound so the workspace copy starts at the first byte.
                System.Drawing.Image img = System.Drawing.Image.FromStream(iconStream);
                iconStream.Position = 0;
            }
            catch (System.Exception e)
            {
                return false;
            }

            string send = (m_Parent as ApplicationCommand).Folder;

            // Any previous image is deleted first, so each message owns at most one file.
            if (m_ImageName != "")
            {
                m_Editor.FileWorkspace.DeleteApplicationFile(send, m_ImageName);
            }

            //Change filename to an exsisting one if necessary
            iconName = m_Editor.FileWorkspace.SetApplicationFile(send, iconName, iconStream);
            // The workspace may return a different name than the one requested, and that returned
            // name is the one stored.
            ImageName = iconName;
            // ImageName raises its own change notice, but the bitmap property needs a separate
            // one.
            NotifyPropertyChanged("ImageBitmap");
            return true;
        }

        public override void CommandFiles(Dictionary<string, Stream> files)
        {
            if (ImageName != "")
            {
                // Adding an image name that is already in the dictionary throws.
                files.Add(ImageName, GetImageStream());
            }
        }

        public override void FileCopied(string file, string rename)
        {
            // References are updated only when the copied file is this message's image.
            if (ImageName == file)
            {
                ImageName = rename;
            }
        }

        public Stream GetImageStream()
        {
            return m_Editor.FileWorkspace.GetApplicationFile((m_Parent as ApplicationCommand).Folder, ImageName);
        }


        public void RemoveImage()
        {
            if(m_ImageName != "")
            {
                m_Editor.FileWorkspace.DeleteApplicationFile((m_Parent as ApplicationCommand).Folder, m_ImageName);
            }
            // Assigning an empty name already reloads the image, so the extra call below repeats
            // that work.
            ImageName = "";
            loadImage();
            NotifyPropertyChanged("ImageBitmap");

        }

       
        public BitmapImage ImageBitmap
        {
            get 
            {
                return m_MessageImage;
            } 
        }
    }

    
}
