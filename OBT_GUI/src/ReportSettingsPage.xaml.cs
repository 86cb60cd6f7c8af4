using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Translator;

namespace OBT_GUI
{
    /// <summary>
    /// Interaction logic for ReportSettingsPage.xaml
    /// </summary>
    public partial class ReportSettingsPage : Page
    {
        public ReportSettingsPage(object editor)
        {
            InitializeComponent();

            DataContext = editor;

            // The static event calls back into this page on every language change for as long as
            // the handler stays subscribed.
            ResourceMngr.NotifyObservers += new NotifyHandler(updateLanguageStrings);

            // The event fires only on a change, so the current strings are applied once here.
            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            textBlockReport.Text = ResourceMngr.GetString("ReportTitleStr");
            textBlockFormat.Text = ResourceMngr.GetString("ReportFormatStr");
            pdfTextBlock.Text = ResourceMngr.GetString("ReportPDF");
            xmlTextBlock.Text = ResourceMngr.GetString("ReportXML");
            csvTextBlock.Text = ResourceMngr.GetString("ReportCSV");
            textBlockCustomer.Text = ResourceMngr.GetString("ReportCustomerStr");
            textBlockProject.Text = ResourceMngr.GetString("ReportProjectStr");
            textBlockOperator.Text = ResourceMngr.GetString("ReportOperatorStr");
            textBlockNotes.Text = ResourceMngr.GetString("ReportNotesStr");
            textBlockLogo.Text = ResourceMngr.GetString("ReportLogoStr");
            buttonLogo.Content = ResourceMngr.GetString("BrowseStr");
            textBlockInclude.Text = ResourceMngr.GetString("ReportIncludeStr");
            textBlockDate.Text = ResourceMngr.GetString("ReportDatesStr");
            buttonClose.Content = ResourceMngr.GetString("CloseStr");
            chkCustomerTextBlock.Text = ResourceMngr.GetString("UseGlobalVariableStr");
            chkProjectTextBlock.Text = ResourceMngr.GetString("UseGlobalVariableStr");
            chkOperatorTextBlock.Text = ResourceMngr.GetString("UseGlobalVariableStr");
            chkNotesTextBlock.Text = ResourceMngr.GetString("UseGlobalVariableStr");
        }

        /// <summary>
        /// Closing goes through the main window's own report-settings button handler, so the page's
        /// visibility is decided there.
        /// </summary>
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)System.Windows.Application.Current.MainWindow).reportSettingsButton_Click(sender, e);
        }

        /// <summary>
        /// Lets the user pick an image as the report logo. The DataContext must be an
        /// OBTEditor.OBT, or the cast yields null and the call throws.
        /// </summary>
        private void browseButton_Click(object sender, RoutedEventArgs e)
        {
            // Create OpenFileDialog 
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            // Set filter for file extension and default file extension 
            dlg.Filter = ResourceMngr.GetString("FileImageFiles") + " (*.png)|*.png" + "|" + ResourceMngr.GetString("FileAllFiles") + " (*.*)|*.*";
            dlg.DefaultExt = ".png";
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Display OpenFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();

            // Use the selected file as the report logo 
            if (result == true)
            {
                var name = ((Button)sender).Name;

                // SetReportLogo returns false when the file is not accepted as an image. The
                // previous logo handling is left to it.
                if (!(this.DataContext as OBTEditor.OBT).SetReportLogo(dlg.FileName))
                {
                    MessageBox.Show(ResourceMngr.GetString("InvalidImage"), ResourceMngr.GetString("ErrorStr"));
                }
            }
        }
    }
}
