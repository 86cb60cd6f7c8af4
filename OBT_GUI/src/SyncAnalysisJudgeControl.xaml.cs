using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;
using System.IO;
using System.Timers;
using OBTEditor;

namespace OBT_GUI
{
	/// <summary>
	/// Interaction logic for SyncAnalysisJudgeControl.xaml
	/// </summary>
	public partial class SyncAnalysisJudgeControl : System.Windows.Controls.UserControl
    {

        private List<string> AlalysisTypeList = new List<string>();
        private List<string> LogicalPortList = new List<string>();

        public SyncAnalysisJudgeControl(System.Object model)
		{
			InitializeComponent();

            // The handler follows language changes while the control is loaded; unloading drops it.
            Translator.ResourceMngr.NotifyObservers += new Translator.NotifyHandler(this.UpdateLanguage);
            this.UpdateLanguage();
            Loaded += (s, e) => {
                Translator.ResourceMngr.NotifyObservers -= this.UpdateLanguage;
                Translator.ResourceMngr.NotifyObservers += this.UpdateLanguage;
                this.UpdateLanguage();
            };
            Unloaded += (s, e) => Translator.ResourceMngr.NotifyObservers -= this.UpdateLanguage;
			// After the lists exist, so the combo boxes' bound indexes select the model's values.
			this.DataContext = model;
        }

        private void UpdateLanguage()
        {
            textBlock_TypeCategory.Text = Translator.ResourceMngr.GetString("SyncAnalysisTypeCategory");

            // The selection is captured before the list is rebuilt so a language change keeps the
            // same entry chosen by position; an unset selection (-1) falls back to the first
            // entry.
            int typeIndex = comboBox_Type.SelectedIndex < 0 ? 0 : comboBox_Type.SelectedIndex;
            // ItemsSource is cleared before the shared list is refilled, otherwise the combo box
            // would keep showing the old strings because List<string> raises no change
            // notifications.
            comboBox_Type.ItemsSource = null;
            AlalysisTypeList.Clear();
            // The order of these entries is the selection index the combo box reports, so
            // inserting or reordering here changes which analysis type an existing index means.
            AlalysisTypeList.Add(Translator.ResourceMngr.GetString("SyncAnalysisSWANDER"));
            AlalysisTypeList.Add(Translator.ResourceMngr.GetString("SyncAnalysisPDVFPP"));
            AlalysisTypeList.Add(Translator.ResourceMngr.GetString("SyncAnalysisPWANDER"));
            AlalysisTypeList.Add(Translator.ResourceMngr.GetString("SyncAnalysisPSELTE"));
            AlalysisTypeList.Add(Translator.ResourceMngr.GetString("SyncAnalysisPPSWANDER"));
            comboBox_Type.ItemsSource = AlalysisTypeList;
            comboBox_Type.SelectedIndex = typeIndex;

            textBlock_Port.Text = Translator.ResourceMngr.GetString("SyncAnalysisPort");

            // Same index-preserving rebuild as the type list, so the chosen port survives a
            // language switch.
            int portIndex = comboBox_Port.SelectedIndex < 0 ? 0 : comboBox_Port.SelectedIndex;
            comboBox_Port.ItemsSource = null;
            LogicalPortList.Clear();
            // Port labels are the localized port word followed by the number, for example "Port"
            // and 1 give "Port1".
            LogicalPortList.Add(string.Format("{0}{1}", Translator.ResourceMngr.GetString("SyncAnalysisPort"), 1));
            LogicalPortList.Add(string.Format("{0}{1}", Translator.ResourceMngr.GetString("SyncAnalysisPort"), 2));
            comboBox_Port.ItemsSource = LogicalPortList;
            comboBox_Port.SelectedIndex = portIndex;

            textBlock_AnalysisFileName.Text = Translator.ResourceMngr.GetString("RecallFileNameStr");

            textBlock_LoadSetup.Text = Translator.ResourceMngr.GetString("CommandRecollLoadSetupStr");
            textBlock_SelectSetupFile.Text = Translator.ResourceMngr.GetString("RecallSelectFileStr");
            button_BrowsePc.Content = Translator.ResourceMngr.GetString("BrowsePcStr");
            button_BrowseNMx.Content = Translator.ResourceMngr.GetString("BrowseNMxStr");
            textBlock_SetupFileName.Text = Translator.ResourceMngr.GetString("RecallFileNameStr");

            textBlock_GenerateReport.Text = Translator.ResourceMngr.GetString("SyncAnalysisGenerateReport");
            textBlock_AppendTimeStamp.Text = Translator.ResourceMngr.GetString("SaveTimestampStr");
            textBlock_ReportFileName.Text = Translator.ResourceMngr.GetString("RecallFileNameStr");
        }

        /// <summary>
        /// Lets the user pick a setup file from the local PC and stores the full path on the
        /// SyncAnalysisJudge in DataContext; a cancelled dialog leaves the file unchanged.
        /// </summary>
        private void LoadButton_Click(object sender, RoutedEventArgs e)
        {
            SyncAnalysisJudge judge = DataContext as SyncAnalysisJudge;
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".cfg";
            string str1 = Translator.ResourceMngr.GetString("FileSetupFiles") + "(*.cfg)|*.cfg";
            string str2 = Translator.ResourceMngr.GetString("FileAllFiles") + " (*.*)|*.*";
            dlg.Filter = string.Format("{0}|{1}", str1, str2);

            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                judge.File = dlg.FileName;
            }
        }

        /// <summary>
        /// Lets the user pick a setup file from the networked instrument's share; the instrument
        /// path is checked for reachability before the dialog is shown so an unreachable host
        /// reports an error instead of a slow or failing browse.
        /// </summary>
        private void LoadNMxButton_Click(object sender, RoutedEventArgs e)
        {
            string hostname = NMxTarget.HostName;
            string path = NMxTarget.HostPath(hostname);

            // An empty host name means no instrument has been configured, so the user is told to
            // set one up first.
            if (hostname == "")
            {
                MessageBox.Show(Translator.ResourceMngr.GetString("RecallErrorMsg2"), Translator.ResourceMngr.GetString("ErrorStr"));
                return;
            }

            SyncAnalysisJudge judge = DataContext as SyncAnalysisJudge;
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".cfg";
            string str1 = Translator.ResourceMngr.GetString("FileSetupFiles") + "(*.cfg)|*.cfg";
            string str2 = Translator.ResourceMngr.GetString("FileAllFiles") + " (*.*)|*.*";
            dlg.Filter = string.Format("{0}|{1}", str1, str2);


            // test if the file exists
            if (NMxTarget.VerifyFileExists(path, 5000))
            {
                dlg.InitialDirectory = path;
                // RestoreDirectory makes the dialog put the process working directory back after
                // browsing the remote share.
                dlg.RestoreDirectory = true;
                bool? result = dlg.ShowDialog();
                if (result == true)
                {
                    judge.File = dlg.FileName;
                }
            }
            else
            {
                MessageBox.Show(NMxTarget.ConnectionError(hostname), Translator.ResourceMngr.GetString("ErrorStr"));
            }
        }
    }
}
