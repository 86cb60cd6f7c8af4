using System.Windows;
using System.Windows.Controls;
using OLTSEditor;
using OBTEditor;
using Translator;
using System;
using System.IO;
using System.ComponentModel;

namespace OBT_GUI.Applications.Optical 
{
    public partial class OltsCfgWindow : Window 
    {
        private OLTS oltsEditor;
        private RecallCommand recallCommand;

        public OltsCfgWindow(Object editor, Object parent) 
        {
            InitializeComponent();
            this.oltsEditor = editor as OLTS;
            this.recallCommand = parent as RecallCommand;
            detailFrame.NavigationService.Navigate(new OltsCfgEditPage(oltsEditor));
            ResourceMngr.NotifyObservers += new NotifyHandler(updateLanguageStrings);
            updateLanguageStrings();
        }

        private void updateLanguageStrings() 
        {
            this.Title = ResourceMngr.GetString("OLTSCfgFileEditorTitleStr");
            buttonClose.Content = ResourceMngr.GetString("CloseStr");
        }
        
        void closeButton_Click(object sender, RoutedEventArgs e) 
        {
            close();
        }

    protected override void OnClosing(CancelEventArgs e) 
    {
      // Closing is always cancelled, so this window is never destroyed; close() hides it on
      // success, and a validation error leaves it open.
      e.Cancel = true;
      close();
    }

        private void close() 
        {
            String message = oltsEditor.Validate();
      // Validate returns an empty string when the settings are valid; any other text is shown to
      // the user and nothing is saved.
      if (message != "") {
        MessageBox.Show(message, ResourceMngr.GetString("FileSaveError"));
        return;
      }
      // Hidden rather than closed, so a later Show reuses the same window and editor page.
      this.Hide();    

      ApplicationCommand acmd = recallCommand.Parent as ApplicationCommand;
      MemoryStream savedFile = new MemoryStream();
      oltsEditor.saveCfgFile(savedFile);
      // Rewind after writing so the workspace reads the saved configuration from its first byte.
      savedFile.Position = 0;
      // The old file is deleted before the new stream is stored under the same folder and name.
      recallCommand.FileWorkspace.DeleteApplicationFile(acmd.Folder, recallCommand.FileName);
      recallCommand.FileWorkspace.SetApplicationFile(acmd.Folder, recallCommand.FileName, savedFile);
      // This only ever sets the project's flag, so saving here cannot clear changes made
      // elsewhere.
      if (oltsEditor.UnsavedChanges)
      {
        acmd.Editor.UnsavedChanges = true;
      }
        }
    }
}
