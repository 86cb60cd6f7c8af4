/*
 * A user control that creates or opens a VIP setup file for a recall command and edits it in a
 * modal VipEditWindow. The constructor binds the Edit button to the model, hooks language updates
 * and creates one VIP editor that both button handlers share. New resets that editor, saves it
 * into a memory stream and stores it in the parent application's file workspace under a fixed
 * name, replacing any earlier file. Edit loads the command's current file into the editor instead.
 * Either way the same editor is handed to the dialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using System.IO;
using OBTEditor;
using OBT_GUI.Resources.Utility;
using Microsoft.Win32;

namespace OBT_GUI.Applications.Utility
{
    public partial class VipEditControl : UserControl
    {
        /// <summary>
        /// Shared by both handlers and passed to every VipEditWindow, so the dialog shows whatever
        /// state New or openCfgFile last left in it.
        /// </summary>
        VIPEditor.VIP vipEditor;
        public VipEditControl(object model)
        {
            this.InitializeComponent();

            // The button's enabled state follows the data context's EditEnabled property, and
            // one-way mode means the button never writes back to it.
            Binding buttonEditBinding = new Binding("EditEnabled");
            buttonEditBinding.Mode = BindingMode.OneWay;
            buttonEdit.SetBinding(Button.IsEnabledProperty, buttonEditBinding);

            this.DataContext = model;
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
            // Removing the handler before adding it keeps one subscription across load and unload
            // cycles, and the refresh applies any language change missed while unloaded.
            Loaded += (s, e) => {
                Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
                Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
                updateLanguageStrings();
            };
            // Detaches from the static resource manager while the control is off-screen.
            Unloaded += (s, e) => Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
            vipEditor = new VIPEditor.VIP();
            (((this.DataContext as RecallCommand).Parent) as ApplicationCommand).PropertyChanged += app_AvailableResources;
        }

        private void app_AvailableResources(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Reapplies localized texts, both on construction and load and whenever the resource
        /// manager notifies.
        /// </summary>
        private void updateLanguageStrings()
        {
            textBlockNewEdit.Text= Translator.ResourceMngr.GetString("CreateFileStr");
            buttonNew.Content = (Translator.ResourceMngr.GetString("ButtonNewStr"));
            buttonEdit.Content = (Translator.ResourceMngr.GetString("ButtonEditStr"));
        }

        private void newButton_Click(object sender, RoutedEventArgs e)
        {
            RecallCommand cmd = this.DataContext as RecallCommand;

            VipEditWindow window = new VipEditWindow(vipEditor, cmd);

            if (cmd != null)
            {
                // is the Parent an ApplicationCommand
                ApplicationCommand parentApp = (cmd.Parent as ApplicationCommand);
                string DEFAULT_VIP_FILE_NAME = "VIP_SETUP.CFG";

                // The editor is reset to a new setup, and the workspace is touched only if saving
                // it to the stream returns true.
                vipEditor.New();
                MemoryStream stream = new MemoryStream();
                if (vipEditor.saveCfgFile(stream) == true)
                {
                    // Deletes the previously stored file before the command switches to the
                    // default name, so the workspace keeps only one setup file; an empty name
                    // skips the delete.
                    if (cmd.FileName != "")
                    {
                        parentApp.FileWorkspace.DeleteApplicationFile(parentApp.Folder, cmd.FileName);
                    }
                    cmd.FileName = DEFAULT_VIP_FILE_NAME;
                    // Rewinds the stream that saveCfgFile has just written, so the workspace
                    // receives its content from the start.
                    stream.Position = 0;
                    parentApp.FileWorkspace.SetApplicationFile(parentApp.Folder,DEFAULT_VIP_FILE_NAME,stream);
                }
            }

            // Owned by the main window; ShowDialog blocks until the editor window closes.
            window.Owner = System.Windows.Application.Current.MainWindow;
            window.ShowDialog();
        }

        public void editButton_Click(object sender, RoutedEventArgs e)
        {
            RecallCommand cmd = this.DataContext as RecallCommand;

            VipEditWindow window = new VipEditWindow(vipEditor, cmd);

            if (cmd != null)
            {
                // is the Parent an ApplicationCommand
                ApplicationCommand parentApp = (cmd.Parent as ApplicationCommand);

                Stream setupFile = parentApp.FileWorkspace.GetApplicationFile(parentApp.Folder, cmd.FileName);
                // On a failed load the error message is shown and the handler returns before the
                // dialog opens.
                if (!vipEditor.openCfgFile(setupFile))
                {
                    MessageBox.Show(Translator.ResourceMngr.GetString("OpenSetupErrorMsg1"), Translator.ResourceMngr.GetString("ErrorStr"));
                    return;
                }
            }

            window.Owner = System.Windows.Application.Current.MainWindow;
            window.ShowDialog();
        }
    }
}
