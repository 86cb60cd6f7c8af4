using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace OBT_GUI.Applications.Utility
{
    /// <summary>
    /// Interaction logic for VipEditWindow.xaml
    /// </summary>
    public partial class VipEditWindow : Window
    {

        VIPEditor.VIP vipEditor;
        OBTEditor.RecallCommand recallCommand;

        public VipEditWindow(object editor,object parent)
        {
            InitializeComponent();

            vipEditor = editor as VIPEditor.VIP;
            recallCommand = parent as OBTEditor.RecallCommand;
            this.detailFrame.NavigationService.Navigate(new VipEditPage(vipEditor));

            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
        }

        /// <summary>
        /// Called at construction and again whenever the resource manager notifies a language
        /// change.
        /// </summary>
        private void updateLanguageStrings()
        {
            this.Title = Translator.ResourceMngr.GetString("VIPFileEditorTitleStr");
            this.buttonClose.Content = Translator.ResourceMngr.GetString("CloseStr");
        }

        void closeButton_Click(object sender, RoutedEventArgs e)
        {
            close();
        }

        /// <summary>
        /// Closing is always cancelled; the window only hides, and only after validation passes, so
        /// the title-bar close button follows the same path as the Close button.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            close();
        }

        /// <summary>
        /// An empty validation string means the settings are valid; any other text is shown to the
        /// user and the window stays open.
        /// </summary>
        private void close()
        {
            string validationError = vipEditor.Validate();

            if (validationError != "")
            {
                System.Windows.MessageBox.Show(validationError, Translator.ResourceMngr.GetString("FileSaveError"));
                return;
            }

            this.Hide();

            OBTEditor.ApplicationCommand applicationCommand = recallCommand.Parent as OBTEditor.ApplicationCommand;

            // The settings are saved into memory and rewound to the start so the workspace reads
            // the whole file from offset zero.
            System.IO.MemoryStream cfgStream = new System.IO.MemoryStream();
            vipEditor.saveCfgFile(cfgStream);
            cfgStream.Position = 0;

            // The old file is deleted before the new one is stored under the same folder and name.
            recallCommand.FileWorkspace.DeleteApplicationFile(applicationCommand.Folder, recallCommand.FileName);
            recallCommand.FileWorkspace.SetApplicationFile(applicationCommand.Folder, recallCommand.FileName, cfgStream);

            // Only raises the parent editor's unsaved flag, never clears it.
            if (vipEditor.UnsavedChanges)
            {
                applicationCommand.Editor.UnsavedChanges = true;
            }
        }
    }
}
