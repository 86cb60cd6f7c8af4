using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.IO;
using System.ComponentModel;

namespace OBT_GUI.Applications.Utility
{
    /// <summary>
    /// Interaction logic for VipEditControl.xaml
    /// </summary>
    public partial class VipEditControl : UserControl
    {
        /// <summary>
        /// One editor instance is shared by the New and Edit buttons and by every window they open.
        /// </summary>
        private VIPEditor.VIP vipEditor;

        /// <summary>
        /// The model must be an OBTEditor.RecallCommand whose Parent is an
        /// OBTEditor.ApplicationCommand; otherwise the subscription below throws.
        /// </summary>
        public VipEditControl(object model)
        {
            InitializeComponent();

            // Setup the buttons to show appropriately for VIP
            Binding binding;
            // Edit is enabled only while the model reports EditEnabled; this is one-way, so the
            // button never writes the value back.
            binding = new Binding("EditEnabled");
            binding.Mode = BindingMode.OneWay;
            this.buttonEdit.SetBinding(IsEnabledProperty, binding);

            // Set after the binding is created; WPF resolves the binding against the DataContext
            // once it is assigned.
            DataContext = model;

            // Set up Translator interface
            Translator.ResourceMngr.NotifyObservers += new Translator.NotifyHandler(updateLanguageStrings);

            updateLanguageStrings();

            vipEditor = new VIPEditor.VIP();

            // Set up control event handling
            ((OBTEditor.Command)((this.DataContext as OBTEditor.RecallCommand).Parent as OBTEditor.ApplicationCommand)).PropertyChanged +=
                new PropertyChangedEventHandler(app_AvailableResources);
        }

        private void app_AvailableResources(object sender, PropertyChangedEventArgs e)
        {
        }

        private void updateLanguageStrings()
        {
            this.textBlockNewEdit.Text     = Translator.ResourceMngr.GetString("CreateFileStr");   
            this.buttonNew.Content         = Translator.ResourceMngr.GetString("ButtonNewStr");
            this.buttonEdit.Content        = Translator.ResourceMngr.GetString("ButtonEditStr");
        }

        private void newButton_Click(object sender, RoutedEventArgs e)
        {
            OBTEditor.RecallCommand rcmd = DataContext as OBTEditor.RecallCommand;
            // The window is created before the file is written, but it reads the editor's state
            // only when it closes, so the defaults set below still reach it.
            VipEditWindow vipEditWindow = new VipEditWindow(vipEditor, rcmd);

            if (rcmd != null)
            {
                OBTEditor.ApplicationCommand appCmd = rcmd.Parent as OBTEditor.ApplicationCommand;

                // fill out with defaults?
                string fileName = "VIP_SETUP.CFG";

                // setup default config
                vipEditor.New();

                // get the file from the editor and save it into this command
                MemoryStream stream = new MemoryStream();
                // The stored file is replaced only when saving succeeds; on failure the command
                // keeps its old file name and file.
                if (vipEditor.saveCfgFile(stream))
                {
                    // Delete old config file if any
                    if (rcmd.FileName != "")
                        appCmd.FileWorkspace.DeleteApplicationFile(appCmd.Folder, rcmd.FileName);

                    // Every new setup from this control uses the same file name, so New always
                    // replaces the previous file rather than adding one.
                    rcmd.FileName = fileName;
                    // Rewinds the stream, which sits at its end after the save, so the workspace
                    // copy gets the whole file.
                    stream.Position = 0;
                    appCmd.FileWorkspace.SetApplicationFile(appCmd.Folder, fileName, stream);
                }
            }

            // Open window in the center of the main window
            vipEditWindow.Owner = Application.Current.MainWindow;
            vipEditWindow.ShowDialog();

        }

        public void editButton_Click(object sender, RoutedEventArgs e)
        {

            OBTEditor.RecallCommand rcmd = DataContext as OBTEditor.RecallCommand;
            VipEditWindow vipEditWindow = new VipEditWindow(vipEditor, rcmd);

            if (rcmd != null)
            {
                OBTEditor.ApplicationCommand appCmd = rcmd.Parent as OBTEditor.ApplicationCommand;

                // Get the setup file and pass it into the editor
                Stream stream = appCmd.FileWorkspace.GetApplicationFile(appCmd.Folder, rcmd.FileName);

                // On a failed open, the window is never shown and the stored file stays as it was.
                if (!vipEditor.openCfgFile(stream))
                {
                    MessageBox.Show(Translator.ResourceMngr.GetString("OpenSetupErrorMsg1"),
                                Translator.ResourceMngr.GetString("ErrorStr"));
                    return;
                }
            }

            // Open window in the center of the main window
            vipEditWindow.Owner = Application.Current.MainWindow;
            vipEditWindow.ShowDialog();
        }
    }
}
