using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace OBT_GUI
{
    /// <summary>
    /// Interaction logic for ConnectionSettingsPage.xaml
    /// </summary>
    public partial class ConnectionSettingsPage : Page
    {
        public ConnectionSettingsPage(System.Object editor)
        {
            this.InitializeComponent();
            this.DataContext = editor;
            this.textBoxHost.Text = OBT_GUI.Properties.Settings.Default.Target;
            Translator.ResourceMngr.NotifyObservers += new Translator.NotifyHandler(this.updateLanguageStrings);
            this.updateLanguageStrings();
        }


        /// <summary>
        /// Translate strings.
        /// </summary>
        private void updateLanguageStrings()
        {
            this.textBlockReport.Text = Translator.ResourceMngr.GetString("ConnectionTitleStr");
            this.textBlockHost.Text = Translator.ResourceMngr.GetString("NmxHostName");
            this.buttonTest.Content = (object)Translator.ResourceMngr.GetString("TestStr");
            this.buttonClose.Content = (object) Translator.ResourceMngr.GetString("CloseStr");
        }

		/// <summary>
		/// Closing first hands the host name to the main window's connect logic, then persists the
		/// text box value so it is loaded again the next time the page is constructed.
		/// </summary>
		private void closeButton_Click(object sender, RoutedEventArgs e)
		{ 
			//now send it to the repertoire manager.  Do it from here because it has better error handling, feedback.
			MainWindow MW = System.Windows.Application.Current.MainWindow as MainWindow;
			MW.connectButton_Click(sender, e);

			//now save it for later use.
			OBT_GUI.Properties.Settings.Default.Target = this.textBoxHost.Text;
			// Save writes the user setting to disk; without it the host would be lost when the
			// application exits.
			OBT_GUI.Properties.Settings.Default.Save();
		}

        /// <summary>
        /// Tests reachability of the host typed in the box, not the saved one, with the same 5000
        /// wait as the setup browse; an empty box does nothing.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {           
            if (this.textBoxHost.Text != "")
            {
                // test if the file exists
				if (NMxTarget.VerifyFileExists(NMxTarget.HostPath(this.textBoxHost.Text), 5000))
				{
					MessageBox.Show(NMxTarget.ConnectionSuccess(this.textBoxHost.Text),
                        Translator.ResourceMngr.GetString("SuccessStr"));
				}
				else
				{
					MessageBox.Show(NMxTarget.ConnectionError(this.textBoxHost.Text),
                        Translator.ResourceMngr.GetString("ErrorStr"));
				}
			}
        }
    }
}
