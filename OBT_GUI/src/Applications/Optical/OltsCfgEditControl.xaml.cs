using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using OLTSEditor;
using OBTEditor;
using System.IO;
using System.Collections.ObjectModel;

namespace OBT_GUI.Applications.Optical {
    /// <summary>
    /// Interaction logic for OltsCfgEditControl.xaml
    /// </summary>
    public partial class OltsCfgEditControl : UserControl {
        /// <summary>
        /// One editor instance lives as long as the control, so New and Edit both show and change
        /// the same settings object.
        /// </summary>
        OLTS oltsEditor;

        /// <summary>
        /// The model is expected to be a RecallCommand whose Parent is an ApplicationCommand;
        /// anything else fails at the first use of recall or app.
        /// </summary>
        public OltsCfgEditControl(object model)
        {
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

            oltsEditor = new OLTS();
            // The handler app_AvailableResources is wired here, so a change on the application
            // command can reach this control for as long as that command lives.
            OBTEditor.ApplicationCommand app = recall.Parent as OBTEditor.ApplicationCommand;
            app.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(app_AvailableResources);

            ObservableCollection<ModuleResource> selectedResources = app.getSelectedResources();
            // With no selected module the editor keeps whatever instrument OLTS starts with.
            if (selectedResources.Count > 0) {
                oltsEditor.Instrument = selectedResources[0].ModuleType;
                // The light-source wavelengths depend on the instrument, so they are refreshed
                // after every instrument change.
                oltsEditor.updateOltsLSWavelength();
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
                if (selectedResources.Count > 0 && oltsEditor.Instrument != selectedResources[0].ModuleType) {
                    oltsEditor.Instrument = selectedResources[0].ModuleType;
                    oltsEditor.updateOltsLSWavelength();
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

            // The window is built before the recall check, so the dialog opens even when the model
            // is not a RecallCommand.
            OltsCfgWindow oltsCfgWindow = new OltsCfgWindow(oltsEditor, recall);
            
            if (recall != null) {
                OBTEditor.ApplicationCommand app = recall.Parent as OBTEditor.ApplicationCommand;
                string newFileName = "SETUP.CFG";

                // create dialog with new settings based on selected resource
                oltsEditor.New();
                
                ObservableCollection<ModuleResource> selectedResources = app.getSelectedResources();
                // The wavelengths are only refreshed when New left a different instrument than the
                // selected module.
                if (selectedResources.Count > 0 && oltsEditor.Instrument != selectedResources[0].ModuleType) {
                    oltsEditor.Instrument = selectedResources[0].ModuleType;
                    oltsEditor.updateOltsLSWavelength();
                }

                // save dialog settings to a new file
                MemoryStream stream = new MemoryStream();
                // The old file is deleted only after a successful save, so a failed save leaves
                // the current file and FileName as they were.
                if (oltsEditor.saveCfgFile(stream)) {
                    if (recall.FileName != "") {
                        app.FileWorkspace.DeleteApplicationFile(app.Folder, recall.FileName);
                    }

                    recall.FileName = newFileName;
                    // The stream is read from its end after writing; rewinding lets the workspace
                    // store the full content.
                    stream.Position = 0;
                    app.FileWorkspace.SetApplicationFile(app.Folder, newFileName, stream);
                }
            }

            // show dialog
            oltsCfgWindow.Owner = Application.Current.MainWindow;
            oltsCfgWindow.ShowDialog();
        }

        public void editButton_Click(object sender, RoutedEventArgs e)
        {
            OBTEditor.RecallCommand recall = DataContext as OBTEditor.RecallCommand;

            OltsCfgWindow oltsCfgWindow = new OltsCfgWindow(oltsEditor, recall);

            if (recall != null) {
                OBTEditor.ApplicationCommand app = recall.Parent as OBTEditor.ApplicationCommand;

                // load dialog settings from existing file
                Stream stream = app.FileWorkspace.GetApplicationFile(app.Folder, recall.FileName);
                // On a failed load the dialog is not shown, so the user never edits settings from
                // a file that could not be read.
                if (!oltsEditor.openCfgFile(stream)) {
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
