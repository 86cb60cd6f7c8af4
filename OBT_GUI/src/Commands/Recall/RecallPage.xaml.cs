/*
 * Code-behind for the page that picks the file a recall command loads, either from the local PC or
 * from the NMx target host. If the parent application command has a setup editor, the constructor
 * puts an OTDR or OLTS editor control in customContent. Each browse handler then sets command.File
 * and opens that editor straight away. Label texts follow the translator's language changes while
 * the page is loaded.
 */
using System.Text;

using System.Windows;
using System.Windows.Controls;

using Microsoft.Win32;

using OBTEditor;
using OBTEditor.Applications.Optical;

namespace OBT_GUI.Commands.Recall {
    /// <summary>
    /// Interaction logic for RecallPage.xaml
    /// </summary>
    public partial class RecallPage : Page {
        public RecallPage(object model) {
            InitializeComponent();
            this.DataContext = model;
            // The command's parent must be an ApplicationCommand. It is cast with as and then used
            // without a null check.
            ApplicationCommand parentCommand = (model as RecallCommand).Parent as ApplicationCommand;
            if (parentCommand.HasCfgEditor) {
                if (parentCommand is OtdrApplicationCommand)
                    customContent.Content = new Applications.Optical.OtdrCfgEditControl(model);
                else if (parentCommand is OltsApplication)
                    customContent.Content = new Applications.Optical.OltsCfgEditControl(model);
            }
            // Subscribing here and again on Loaded leaves only one subscription, because the
            // Loaded handler removes the handler before adding it.
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
            Loaded += (s, e) => {
                Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
                Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
                updateLanguageStrings();
            };
            Unloaded += (s, e) => Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
        }

        private void updateLanguageStrings() {
            textBlockSelectFile.Text = Translator.ResourceMngr.GetString("RecallSelectFileStr");
            textBlockFileName.Text = Translator.ResourceMngr.GetString("RecallFileNameStr");
            buttonBrowsePc.Content = Translator.ResourceMngr.GetString("BrowsePcStr");
            buttonBrowseNMx.Content = Translator.ResourceMngr.GetString("BrowseNMxStr");
        }

        private void loadButton_Click(object sender, RoutedEventArgs e) {
            RecallCommand command = this.DataContext as RecallCommand;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".*";
            // The filter label is localized, but the pattern matches every file, so the dialog
            // does not narrow the choice by type.
            openFileDialog.Filter = Translator.ResourceMngr.GetString("FileAllFiles") + " (*.*)|*.*";
            if (openFileDialog.ShowDialog() == true) {
                command.File = openFileDialog.FileName;
                ApplicationCommand parentCommand = (command as Command).Parent as ApplicationCommand;
                // The setup editor opens straight after a file is picked; this relies on the
                // constructor having put the editor control in customContent under the same test.
                if (parentCommand.HasCfgEditor && parentCommand is OtdrApplicationCommand)
                    (customContent.Content as Applications.Optical.OtdrCfgEditControl).editButton_Click(sender, e);
                else if (parentCommand.HasCfgEditor && parentCommand is OltsApplication)
                    (customContent.Content as Applications.Optical.OltsCfgEditControl).editButton_Click(sender, e);
            }
        }


        private void loadNMxButton_Click(object sender, RoutedEventArgs e) {
            string hostname = NMxTarget.HostName;
            // The path is built before the empty-hostname check. That check shows an error message
            // and stops the handler before any dialog opens.
            string hostpath = NMxTarget.HostPath(hostname);
            if (hostname == "")
            {
                MessageBox.Show(Translator.ResourceMngr.GetString("RecallErrorMsg2"), Translator.ResourceMngr.GetString("ErrorStr"));
                return;
            }

            RecallCommand command = this.DataContext as RecallCommand;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".*";
            openFileDialog.Filter = Translator.ResourceMngr.GetString("FileAllFiles") + " (*.*)|*.*";
            // The host path is probed by passing 5000 to VerifyFileExists before the dialog opens
            // there. If the probe fails, the user sees the connection error for that host instead.
            if (NMxTarget.VerifyFileExists(hostpath, 5000))
            {
                openFileDialog.InitialDirectory = hostpath;
                // RestoreDirectory puts the working directory back once the dialog closes, so
                // browsing the network path does not leave the process pointed at it.
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog() == true)
                {
                    // This is the same follow-up as the PC button: store the chosen path, then
                    // open the matching setup editor.
                    command.File = openFileDialog.FileName;
                    ApplicationCommand parentCommand = (command as Command).Parent as ApplicationCommand;
                    if (parentCommand.HasCfgEditor && parentCommand is OtdrApplicationCommand)
                        (customContent.Content as Applications.Optical.OtdrCfgEditControl).editButton_Click(sender, e);
                    else if (parentCommand.HasCfgEditor && parentCommand is OltsApplication)
                        (customContent.Content as Applications.Optical.OltsCfgEditControl).editButton_Click(sender, e);
                }
            }
            else
            {
                MessageBox.Show(NMxTarget.ConnectionError(hostname), Translator.ResourceMngr.GetString("ErrorStr"));
            }
        }
    }
}
