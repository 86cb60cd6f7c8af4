using System.Windows.Controls;
using System.IO;
using System.Windows.Navigation;
using OTDREditor;
using Translator;
using OBTEditor;
using System.ComponentModel;
using Path = System.IO.Path;

namespace OBT_GUI.Applications.Optical
{
    /// <summary>
    /// Interaction logic for OtdrCfgWindow.xaml
    /// </summary>
    public partial class OtdrCfgWindow
    {
        #region global objects
        private OTDR otdrEditor;
        private RecallCommand recallCommand;
        #endregion

        /// <summary>
        /// Both arguments arrive as object and are cast with "as", so a wrong type leaves the field
        /// null and fails later, not here.
        /// </summary>
        public OtdrCfgWindow(object editor, object parent)
        {
            InitializeComponent();

            otdrEditor = editor as OTDR;

            recallCommand = parent as RecallCommand;

            detailFrame.NavigationService.Navigate(new OtdrCfgEditPage(otdrEditor));

            ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            Title = ResourceMngr.GetString("OTDRCfgFileEditorTitleStr");
            this.buttonClose.Content = ResourceMngr.GetString("CloseStr");
        }

        private void closeButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            close();
        }

        /// <summary>
        /// Closing is always cancelled, so the window is only hidden and can be shown again;
        /// close() decides whether it disappears.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            close();
        }

        private void close()
        {
            string validateText = otdrEditor.Validate();

            // Any non-empty validation text keeps the window open with the message, and nothing is
            // written back.
            if (validateText != "")
            {
                System.Windows.MessageBox.Show(validateText, Translator.ResourceMngr.GetString("FileSaveError"));
            }
            else
            {
                Hide();

                var ParentCmd = recallCommand.Parent as ApplicationCommand;
                var cfgStream = new MemoryStream();

                otdrEditor.saveCfgFile(cfgStream);
                // Rewind after writing so the workspace reads the file from the start rather than
                // from the end.
                cfgStream.Position = 0;

                // The old file is deleted first, then the new stream stored under the same folder
                // and name.
                recallCommand.FileWorkspace.DeleteApplicationFile(ParentCmd.Folder, recallCommand.FileName);
                recallCommand.FileWorkspace.SetApplicationFile(ParentCmd.Folder, recallCommand.FileName, cfgStream);

                // The plan is only ever marked changed here, never cleared, so an earlier unsaved
                // state survives.
                if (otdrEditor.UnsavedChanges == true)
                {
                    ParentCmd.Editor.UnsavedChanges = true;
                }
            }
        }
    }
}
