using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace OBT_GUI.Applications.Utility
{
    /// <summary>
    /// Interaction logic for VipEditWindow.xaml
    /// </summary>
    /// 
    public partial class VipEditWindow : Window
    {
        /// <summary>
        /// Shared with the control that opened the window; the settings edited here are the ones
        /// saved in close().
        /// </summary>
        private VIPEditor.VIP       vipEditor;
        private OBTEditor.RecallCommand recallCommand;

        /// <summary>
        /// Constructor
        /// Initializes inputs, creates window controls, sets up language string callbacks
        /// </summary>
        public VipEditWindow(object editor, object parent)
        {
            InitializeComponent();

            vipEditor = editor as VIPEditor.VIP;
            // Must be non-null with an OBTEditor.ApplicationCommand parent; close() dereferences
            // both without checking.
            recallCommand = parent as OBTEditor.RecallCommand;

            //set up the new page
            detailFrame.NavigationService.Navigate(new VipEditPage(vipEditor));

            // Set up Translator interface
            Translator.ResourceMngr.NotifyObservers += new Translator.NotifyHandler(updateLanguageStrings);

            updateLanguageStrings();
        }

        /// <summary>
        /// This method updates strings to languages not under automatic update control
        /// It is called when the application constructor is complete
        /// and whenever the user changes the language
        /// </summary>
        private void updateLanguageStrings()
        {
            this.Title              = Translator.ResourceMngr.GetString("VIPFileEditorTitleStr");
            this.buttonClose.Content= Translator.ResourceMngr.GetString("CloseStr");
        }

        /// <summary>
        /// This method handles close button clicks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            close();
        }

        /// <summary>
        /// This override prevents the window from being closed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Every close request, including the title-bar button, is routed through close(),
            // which only hides the window so it is never destroyed.
            e.Cancel = true;
            close();
        }

        /// <summary>
        /// This method hides the window
        /// </summary>
        private void close()
        {
            // Verify settings can be written to a VIP file
            string message = vipEditor.Validate();

            // If not, block closing
            if (message != "")
            {
                // Returning here keeps the window open until Validate returns an empty string.
                MessageBox.Show(message, Translator.ResourceMngr.GetString("FileSaveError"));
                return;
            }

            // Hidden before saving, so a modal ShowDialog returns to the caller once the file is
            // written.
            Hide();

            OBTEditor.ApplicationCommand appCmd = recallCommand.Parent as OBTEditor.ApplicationCommand;

            MemoryStream stream = new MemoryStream();
            // The save result is ignored here; Validate passing is treated as enough to write the
            // file.
            vipEditor.saveCfgFile(stream);
            stream.Position = 0;
            // The file is deleted and written under the same name, which stands in for an
            // overwrite of the stored setup file.
            recallCommand.FileWorkspace.DeleteApplicationFile(appCmd.Folder, recallCommand.FileName);
            recallCommand.FileWorkspace.SetApplicationFile(appCmd.Folder, recallCommand.FileName, stream);

            // Only raises the script's unsaved flag, never clears it, so earlier unsaved changes
            // are kept.
            if(vipEditor.UnsavedChanges)
                appCmd.Editor.UnsavedChanges = true;
        }
    }
}
