/*
 * Edits a message command's title, text and image. The constructor binds the page to the passed
 * model and routes edits in both text boxes through one byte-length handler. The browse button
 * loads a chosen file into the model as the image and reports a rejected file, while the remove
 * button clears the image. Labels are translated at construction and again on each language change
 * while the page is loaded.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Win32;

using OBTEditor;

namespace OBT_GUI.Commands.Message {
    /// <summary>
    /// Interaction logic for MessagePage.xaml
    /// </summary>
    public partial class MessagePage : Page {
        /// <summary>
        /// One instance serves both text boxes and is kept for the page's lifetime.
        /// </summary>
        private MaxByteLengthTextBoxChangedEvent _maxLengthTextChangedEvent;

        public MessagePage(object model) {
            InitializeComponent();
            // Title and message text changes both pass through the
            // MaxByteLengthTextBoxChangedEvent handler.
            _maxLengthTextChangedEvent = new MaxByteLengthTextBoxChangedEvent();
            _maxLengthTextChangedEvent.AddTextChangedEventHandler(textBoxTitle);
            _maxLengthTextChangedEvent.AddTextChangedEventHandler(textBoxMessage);
            this.DataContext = model;
            Loaded += (s, e) => {
                // Removing before adding keeps a single subscription when the page is loaded more
                // than once; otherwise each load would add another handler.
                Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
                Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
                updateLanguageStrings();
            };
            // Stops label updates while the page is off screen; the next Loaded subscribes again.
            Unloaded += (s, e) => Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
            updateLanguageStrings();
        }

        private void updateLanguageStrings() {
            textBlockTitle.Text = Translator.ResourceMngr.GetString("MessageTitleStr");
            textBlockText.Text = Translator.ResourceMngr.GetString("MessageTextStr");
            textBlockImage.Text = Translator.ResourceMngr.GetString("MessageImageStr");
            buttonImage.Content = Translator.ResourceMngr.GetString("BrowseStr");
        }

        private void browseButton_Click(object sender, RoutedEventArgs e) {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Filter entries are label|pattern pairs, here two: translated image files with *.png,
            // then all files with *.*.
            openFileDialog.Filter = Translator.ResourceMngr.GetString("FileImageFiles") + " (*.png)|*.png|" + Translator.ResourceMngr.GetString("FileAllFiles") + " (*.*)|*.*";
            openFileDialog.DefaultExt = ".png";
            // The dialog opens in the user's Documents folder, with PNG offered first.
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Acts only for buttonImage. SetImage returning false shows an error; cancelling the
            // dialog does nothing.
            if (openFileDialog.ShowDialog() == true && ((Button)sender).Name.Equals("buttonImage")) 
                if (!(this.DataContext as MessageCommand).SetImage(openFileDialog.FileName))
                    MessageBox.Show(Translator.ResourceMngr.GetString("InvalidImage"), Translator.ResourceMngr.GetString("ErrorStr"));
        }

        /// <summary>
        /// DataContext must be a MessageCommand, or the as-cast yields null and the call throws.
        /// </summary>
        private void removeButton_Click(object sender, RoutedEventArgs e) {
            // Acts only when raised by buttonRemove.
            if (((Button)sender).Name.Equals("buttonRemove"))
                (this.DataContext as MessageCommand).RemoveImage();
        }
    }
}
