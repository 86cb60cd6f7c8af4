using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using OBTEditor;

namespace OBT_GUI.Commands.Message
{
    /// <summary>
    /// Interaction logic for MessagePage.xaml
    /// </summary>
    public partial class MessagePage : Page
    {
        /// <summary>
        /// Caps the byte length of the title and message text as the user types.
        /// </summary>
        MaxByteLengthTextBoxChangedEvent _maxLengthTextChangedEvent;

        public MessagePage(object model)
        {
            InitializeComponent();

            // Handlers are attached before DataContext is set, so bound text that arrives from the
            // model also passes through the byte limit.
            _maxLengthTextChangedEvent = new MaxByteLengthTextBoxChangedEvent();
            _maxLengthTextChangedEvent.AddTextChangedEventHandler(textBoxTitle);
            _maxLengthTextChangedEvent.AddTextChangedEventHandler(textBoxMessage);

            this.DataContext = model;

            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            textBlockTitle.Text = Translator.ResourceMngr.GetString("MessageTitleStr");
            textBlockText.Text = Translator.ResourceMngr.GetString("MessageTextStr");
            textBlockImage.Text = Translator.ResourceMngr.GetString("MessageImageStr");
            buttonImage.Content = Translator.ResourceMngr.GetString("BrowseStr");
        }

        private void browseButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = Translator.ResourceMngr.GetString("FileImageFiles") + " (*.png)|*.png|"
                + Translator.ResourceMngr.GetString("FileAllFiles") + " (*.*)|*.*";
            dlg.DefaultExt = ".png";

            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // The name check limits the action to the image button, although this handler is only
            // wired to that button.
            if ((dlg.ShowDialog() == true) && (((Button)sender).Name.Equals("buttonImage")))
            {
                // SetImage returns false for a file it cannot use, and the user is then told the
                // image is invalid.
                if (!(this.DataContext as MessageCommand).SetImage(dlg.FileName))
                {
                    MessageBox.Show(Translator.ResourceMngr.GetString("InvalidImage"), Translator.ResourceMngr.GetString("ErrorStr"));
                }
            }
        }

        private void removeButton_Click(object sender, RoutedEventArgs e)
        {
            // Only the remove button clears the image.
            if (((Button)sender).Name.Equals("buttonRemove"))
            {
                (this.DataContext as MessageCommand).RemoveImage();
            }
        }
    }
}
