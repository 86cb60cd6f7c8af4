using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace OBT_GUI.Applications.Optical
{
    /// <summary>
    /// Interaction logic for OtdrCfgEditControl.xaml
    /// </summary>
    public partial class OtdrCfgEditControl : UserControl
    {
        /// <summary>
        /// One editor instance is shared by the New and Edit buttons and by every window they open.
        /// </summary>
        private OTDREditor.OTDR     otdrEditor;

        /// <summary>
        /// The model must be an OBTEditor.RecallCommand whose parent ApplicationCommand has at
        /// least one selected resource; otherwise the constructor throws.
        /// </summary>
        public OtdrCfgEditControl(object model)
        {
            InitializeComponent();

            DataContext = model;

            // Set up Translator interface
            Translator.ResourceMngr.NotifyObservers += new Translator.NotifyHandler(updateLanguageStrings);

            updateLanguageStrings();

            // Must exist before the instrument is set below.
            otdrEditor = new OTDREditor.OTDR();

            // Set up control event handling
            OBTEditor.ApplicationCommand appcmd = (this.DataContext as OBTEditor.RecallCommand).Parent as OBTEditor.ApplicationCommand;
            appcmd.PropertyChanged += new PropertyChangedEventHandler(app_AvailableResources);

            // Only the first selected resource decides the instrument type; an empty selection
            // throws on index 0.
            ObservableCollection<OBTEditor.ModuleResource> resourceSelected = appcmd.getSelectedResources();
            // The module type is cast straight to OTDREditor.Instrument, so both enums must share
            // the same numeric values.
            otdrEditor.Instrument = (OTDREditor.Instrument)resourceSelected[0].ModuleType;
        }

        /// <summary>
        /// This method updates the language strings for this window
        /// </summary>
        private void updateLanguageStrings()
        {
            // Set up strings we can't bind automatically
            this.textBlockNewEdit.Text          = Translator.ResourceMngr.GetString("CreateFileStr");   
            this.buttonNew.Content              = Translator.ResourceMngr.GetString("ButtonNewStr");
            this.buttonEdit.Content             = Translator.ResourceMngr.GetString("ButtonEditStr");
        }

        /// <summary>
        /// This method handles the new OTDR configuration file button clicked event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newButton_Click(object sender, RoutedEventArgs e)
        {
            OBTEditor.RecallCommand rcmd = DataContext as OBTEditor.RecallCommand;
            // The window reads the editor only when it closes, so the defaults set below are what
            // it saves.
            OtdrCfgWindow otdrCfgWindow = new OtdrCfgWindow(otdrEditor, rcmd);

            if (rcmd != null)
            {
                OBTEditor.ApplicationCommand appCmd = rcmd.Parent as OBTEditor.ApplicationCommand;

                // fill out with defaults?
                string fileName = "SETUP.CFG";

                // setup default config
                otdrEditor.New();
                // The instrument is set again after New(), since New() may reset it, and the
                // current selection may have changed since construction.
                ObservableCollection<OBTEditor.ModuleResource> resourceSelected = appCmd.getSelectedResources();
                otdrEditor.Instrument = (OTDREditor.Instrument)resourceSelected[0].ModuleType;

                // get the file from the editor and save it into this command
                MemoryStream stream = new MemoryStream();
                // The stored file is replaced only when saving succeeds; otherwise the old name
                // and file remain.
                if (otdrEditor.saveCfgFile(stream))
                {
                    // Delete old config file if any
                    if (rcmd.FileName != "")
                        appCmd.FileWorkspace.DeleteApplicationFile(appCmd.Folder, rcmd.FileName);

                    // New always stores its file as SETUP.CFG, replacing any earlier setup file
                    // for this command.
                    rcmd.FileName = fileName;
                    // Rewinds the stream, which is at its end after the save, so the whole file is
                    // stored.
                    stream.Position = 0;
                    appCmd.FileWorkspace.SetApplicationFile(appCmd.Folder, fileName, stream);
                }
            }

            // Open window in the center of the main window
            otdrCfgWindow.Owner = Application.Current.MainWindow;
            otdrCfgWindow.ShowDialog();
        }

        /// <summary>
        /// This method handles the edit OTDR configuration file button clicked event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void editButton_Click(object sender, RoutedEventArgs e)
        {

            OBTEditor.RecallCommand rcmd = DataContext as OBTEditor.RecallCommand;
            OtdrCfgWindow otdrCfgWindow = new OtdrCfgWindow(otdrEditor, rcmd);

            if (rcmd != null)
            {
                OBTEditor.ApplicationCommand appCmd = rcmd.Parent as OBTEditor.ApplicationCommand;

                // Get the setup file and pass it into the editor
                Stream stream = appCmd.FileWorkspace.GetApplicationFile(appCmd.Folder, rcmd.FileName);

                // On a failed open the window is not shown and the stored file stays as it was.
                if (!otdrEditor.openCfgFile(stream))
                {
                    System.Windows.MessageBox.Show(Translator.ResourceMngr.GetString("OpenSetupErrorMsg1"),
                                Translator.ResourceMngr.GetString("ErrorStr"));
                    return;
                }
            }

            // Open window in the center of the main window
            otdrCfgWindow.Owner = Application.Current.MainWindow;
            otdrCfgWindow.ShowDialog();
        }
    }
}
