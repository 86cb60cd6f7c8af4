using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;


using OBTEditor;
using System.IO;
using System.Collections.ObjectModel;

namespace OBT_GUI.Applications.Optical {
    /// <summary>
    /// Interaction logic for OtdrCfgEditControl.xaml
    /// </summary>
    public partial class OtdrCfgEditControl : UserControl {
        /// <summary>
        /// One editor instance lives as long as the control and is shared by New and Edit.
        /// </summary>
        OTDREditor.OTDR otdrEditor;

        /// <summary>
        /// The model is expected to be a RecallCommand whose Parent is an ApplicationCommand;
        /// anything else fails at the first use of recall or app.
        /// </summary>
        public OtdrCfgEditControl(object model) {
            InitializeComponent();

            this.DataContext = model;
            Translator.ResourceMngr.NotifyObservers += new Translator.NotifyHandler(updateLanguageStrings);
            updateLanguageStrings();
            Loaded += (s, e) => {
                Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
                Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
                updateLanguageStrings();
            };
            Unloaded += (s, e) => Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;

            OBTEditor.RecallCommand recall = DataContext as OBTEditor.RecallCommand;

            otdrEditor = new OTDREditor.OTDR();
            OBTEditor.ApplicationCommand app = recall.Parent as OBTEditor.ApplicationCommand;
            app.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(app_AvailableResources);

            ObservableCollection<ModuleResource> selectedResources = app.getSelectedResources();

            if (selectedResources.Count > 0) {
                // The module type is cast straight to the instrument enum, so both must share the
                // same numbering.
                otdrEditor.Instrument = (OTDREditor.Instrument) selectedResources[0].ModuleType;
            }
        }

        /// <summary>
        /// A new module selection gives the application new resources: the editor follows the
        /// module of the first selected one, as in the constructor.
        /// </summary>
        private void app_AvailableResources(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AvailableResources")
            {
                ObservableCollection<ModuleResource> selectedResources = (sender as OBTEditor.ApplicationCommand).getSelectedResources();
                if (selectedResources.Count > 0) {
                    otdrEditor.Instrument = (OTDREditor.Instrument) selectedResources[0].ModuleType;
                }
            }
        }

        private void updateLanguageStrings()
        {
            textBlockNewEdit.Text = Translator.ResourceMngr.GetString("CreateFileStr");
            buttonNew.Content = Translator.ResourceMngr.GetString("ButtonNewStr");
            buttonEdit.Content = Translator.ResourceMngr.GetString("ButtonEditStr");
        }

        private void newButton_Click(object sender, RoutedEventArgs e) {
            OBTEditor.RecallCommand recall = DataContext as OBTEditor.RecallCommand;

            OtdrCfgWindow oltsCfgWindow = new OtdrCfgWindow(otdrEditor, recall);

            if (recall != null) {
                OBTEditor.ApplicationCommand app = recall.Parent as OBTEditor.ApplicationCommand;
                string newFileName = "SETUP.CFG";

                // create dialog with new settings based on selected resource
                otdrEditor.New();

                ObservableCollection<ModuleResource> selectedResources = app.getSelectedResources();
                // Unlike the loss tester, the instrument is set every time after New, with no
                // wavelength step.
                if (selectedResources.Count > 0) {
                    otdrEditor.Instrument = (OTDREditor.Instrument) selectedResources[0].ModuleType;
                }

                // save dialog settings to a new file
                MemoryStream stream = new MemoryStream();
                // The old file is deleted only after a successful save, so a failed save keeps the
                // current file and FileName.
                if (otdrEditor.saveCfgFile(stream)) {
                    if (recall.FileName != "") {
                        app.FileWorkspace.DeleteApplicationFile(app.Folder, recall.FileName);
                    }
                    recall.FileName = newFileName;
                    // Rewinding lets the workspace read the whole stream that was just written.
                    stream.Position = 0;
                    app.FileWorkspace.SetApplicationFile(app.Folder, newFileName, stream);
                }
            }

            // show dialog
            oltsCfgWindow.Owner = Application.Current.MainWindow;
            oltsCfgWindow.ShowDialog();
        }

        public void editButton_Click(object sender, RoutedEventArgs e) {

            OBTEditor.RecallCommand recall = DataContext as OBTEditor.RecallCommand;
            // The window is built before the recall check, so the dialog opens even when the model
            // is not a RecallCommand.
            OtdrCfgWindow oltsCfgWindow = new OtdrCfgWindow(otdrEditor, recall);


            if (recall != null) {
                OBTEditor.ApplicationCommand app = recall.Parent as OBTEditor.ApplicationCommand;

                // load dialog settings from existing file
                Stream stream = app.FileWorkspace.GetApplicationFile(app.Folder, recall.FileName);
                // On a failed load the dialog is not shown, so no one edits settings from a file
                // that could not be read.
                if (!otdrEditor.openCfgFile(stream)) {
                    MessageBox.Show(Translator.ResourceMngr.GetString("OpenSetupErrorMsg1"), Translator.ResourceMngr.GetString("ErrorStr"));
                    return;
                }
            }

            // show dialog
            oltsCfgWindow.Owner = Application.Current.MainWindow;
            oltsCfgWindow.ShowDialog();
        }
    }
}
