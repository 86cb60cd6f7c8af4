using System.Windows;
using System.Windows.Controls;
using Translator;
using OBTEditor;
using GongSolutions.Wpf.DragDrop;

namespace OBT_GUI
{
	public partial class ConnectionSettingsPage : Page
	{	
		public ConnectionSettingsPage(object editor)
		{
			this.InitializeComponent();
			this.DataContext = editor;
			// The host box starts from the saved target, not from the editor passed in.
			textBoxHost.Text = Properties.Settings.Default.Target;

            // Add notification whenever user selects another language
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
		}

        private void updateLanguageStrings()
        {
            textBlockReport.Text = Translator.ResourceMngr.GetString("ConnectionTitleStr");
            textBlockHost.Text = Translator.ResourceMngr.GetString("NmxHostName");
            buttonTest.Content = Translator.ResourceMngr.GetString("TestStr");
            buttonClose.Content = Translator.ResourceMngr.GetString("CloseStr");
        }

		#region Event Handlers
		private void closeButton_Click(object sender, RoutedEventArgs e)
		{
			MainWindow window = (MainWindow)Application.Current.MainWindow;
			// The main window's connect handler runs before the host text is saved, so it still
			// sees the previously stored Target.
			window.connectButton_Click(sender, e);

            Properties.Settings.Default.Target = textBoxHost.Text;
			Properties.Settings.Default.Save();
		}

		private void button_Click(object sender, RoutedEventArgs e)
		{
            // An empty host is ignored without any message.
            if (textBoxHost.Text != "")
			{
                // The 5000 is passed to VerifyFileExists as its limit for the check on the host
                // path.
                if( NMxTarget.VerifyFileExists(NMxTarget.HostPath(textBoxHost.Text), 5000 ))
				{
                    MessageBox.Show(NMxTarget.ConnectionSuccess(textBoxHost.Text), Translator.ResourceMngr.GetString("SuccessStr"));
				}
				else
				{
                    MessageBox.Show(NMxTarget.ConnectionError(textBoxHost.Text), Translator.ResourceMngr.GetString("ErrorStr"));
				}
			}
		}
		#endregion
	}
}
