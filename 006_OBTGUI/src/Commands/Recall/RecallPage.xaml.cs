using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using OBTEditor;
using OBT_GUI.Applications.Optical;

namespace OBT_GUI.Commands.Recall
{
    /// <summary>
    /// Interaction logic for RecallPage.xaml
    /// </summary>
    public partial class RecallPage : Page
    {
        public RecallPage(object model)
        {
            InitializeComponent();

            this.DataContext = model;

            // If this is an application command
            // Add the custom configuration control.
            ApplicationCommand appCmd = ((model as RecallCommand).Parent) as ApplicationCommand;
            // The recall model's Parent must be an ApplicationCommand, because appCmd is
            // dereferenced with no null check. The custom editor is added only for OTDR
            // applications that have a config editor.
            if (appCmd.HasCfgEditor && appCmd as OBTEditor.Applications.Optical.OtdrApplicationCommand != null)
            {
                customContent.Content = new Applications.Optical.OtdrCfgEditControl(model);
            }

            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            textBlockSelectFile.Text = Translator.ResourceMngr.GetString("RecallSelectFileStr");
            textBlockFileName.Text = Translator.ResourceMngr.GetString("RecallFileNameStr");

            buttonBrowsePc.Content = Translator.ResourceMngr.GetString("BrowsePcStr");
            buttonBrowseNMx.Content = Translator.ResourceMngr.GetString("BrowseNMxStr");
        }

       /// <summary>
       /// Picks a configuration file from the local PC.
       /// </summary>
       private void loadButton_Click(object sender, RoutedEventArgs e)
        {
            RecallCommand cmd = this.DataContext as RecallCommand;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.DefaultExt = ".*";
            ofd.Filter = Translator.ResourceMngr.GetString("FileAllFiles") + " (*.*)|*.*";

            if(ofd.ShowDialog() == true)
            {
                // Exited with OK
                cmd.File = ofd.FileName;
                
                // If this is an application command
                // Update the config.
                ApplicationCommand appCmd = (cmd.Parent) as ApplicationCommand;
                // Uses the same test as the constructor, so customContent holds an
                // OtdrCfgEditControl whenever this cast runs, and the editor refreshes from the
                // newly chosen file.
                if (appCmd.HasCfgEditor && appCmd as OBTEditor.Applications.Optical.OtdrApplicationCommand != null)
                {
                    ((OBT_GUI.Applications.Optical.OtdrCfgEditControl)customContent.Content).editButton_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Picks a configuration file from the instrument's share rather than the PC.
        /// </summary>
        private void loadNMxButton_Click(object sender, RoutedEventArgs e)
        {
            String hostName = NMxTarget.HostName;
            String hostPath = NMxTarget.HostPath(hostName);

            // An empty host name means no target is set, so the error is shown before any dialog
            // opens.
            if (hostName == "")
            {
                MessageBox.Show(Translator.ResourceMngr.GetString("RecallErrorMsg2"), Translator.ResourceMngr.GetString("ErrorStr"));
                return;
            }

            RecallCommand cmd = this.DataContext as RecallCommand;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.DefaultExt = ".*";
            ofd.Filter = Translator.ResourceMngr.GetString("FileAllFiles") + " (*.*)|*.*";

            // Check if the host path exists
            if (NMxTarget.VerifyFileExists(hostPath, 5000))
            {
                ofd.InitialDirectory = hostPath;
                // Puts the process's current directory back after the dialog closes, so browsing
                // the remote share does not change it.
                ofd.RestoreDirectory = true;

                if (ofd.ShowDialog() == true)
                {
                    // Exited with OK
                    cmd.File = ofd.FileName;
                    ApplicationCommand appCmd = (cmd.Parent) as ApplicationCommand;
                    if (appCmd.HasCfgEditor && appCmd as OBTEditor.Applications.Optical.OtdrApplicationCommand != null)
                    {
                        ((OBT_GUI.Applications.Optical.OtdrCfgEditControl)customContent.Content).editButton_Click(sender, e);
                    }
                }
            }
            else
            {
                MessageBox.Show(NMxTarget.ConnectionError(hostName), Translator.ResourceMngr.GetString("ErrorStr"));
            }
        }
    }
}
