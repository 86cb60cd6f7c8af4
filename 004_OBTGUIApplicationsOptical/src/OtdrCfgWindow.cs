using System.Windows;
using System.Windows.Controls;

namespace OBT_GUI.Applications.Optical
{
    /// <summary>
    /// Interaction logic for OtdrCfgWindow.xaml
    /// </summary>
    public partial class OtdrCfgWindow : Window
    {
        /// <summary>
        /// Used by close(), so this window expects an OTDREditor.OTDR as its editor.
        /// </summary>
        OTDREditor.OTDR otdrEditor = null;
        OBTEditor.RecallCommand recallCommand = null;

        public OtdrCfgWindow(object editor, object parent)
        {
            InitializeComponent();
            otdrEditor = editor as OTDREditor.OTDR;
            recallCommand = parent as OBTEditor.RecallCommand;
            // The edit page gets the same editor instance that close() later validates and saves.
            detailFrame.NavigationService.Navigate(new OtdrCfgEditPage(otdrEditor));

            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            // Called once here so the title and button have text before any language change is
            // notified.
            updateLanguageStrings();
        }
        private void updateLanguageStrings()
        {
            this.Title = Translator.ResourceMngr.GetString("OTDRCfgFileEditorTitleStr");
            this.buttonClose.Content = Translator.ResourceMngr.GetString("CloseStr");
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            this.close();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Closing is always cancelled, so this window is only ever hidden, never closed.
            e.Cancel = true;
            this.close();
        }

        private void close()
        {
            // An empty string means the settings are valid. Any other text is the error shown to
            // the user, and the window stays open.
            string s = otdrEditor.Validate();
            if (s != "")
            {
                MessageBox.Show(s, Translator.ResourceMngr.GetString("FileSaveError"));
                return;
            }

            // Hidden only after validation passes, so invalid settings keep the dialog visible.
            this.Hide();

            OBTEditor.ApplicationCommand ac = ((recallCommand as OBTEditor.Command).Parent as OBTEditor.ApplicationCommand);
            System.IO.MemoryStream file = new System.IO.MemoryStream();
            otdrEditor.saveCfgFile(file);
            // Rewound so the workspace reads the saved configuration from the start rather than
            // from the end of the stream.
            file.Position = 0;

            (recallCommand as OBTEditor.Command).FileWorkspace.DeleteApplicationFile(ac.Folder, recallCommand.FileName);
            (recallCommand as OBTEditor.Command).FileWorkspace.SetApplicationFile(ac.Folder, recallCommand.FileName, file);

            // The Editor needs to be flagged as modified, some of the changes might not propagate.
            if (otdrEditor.UnsavedChanges)
            {
                (ac as OBTEditor.Command).Editor.UnsavedChanges = true;
            }
        }
    }
}
