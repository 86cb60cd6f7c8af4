using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Translator;

namespace OBT_GUI
{
    /// <summary>
    /// Interaction logic for VariableEditWindow.xaml
    /// </summary>
    public partial class VariableEditWindow : Window
    {
        public VariableEditWindow()
        {
            InitializeComponent();

            ResourceMngr.NotifyObservers += new NotifyHandler(updateLanguageStrings);

            updateLanguageStrings();
        }

        /// <summary>
        /// Shows the given page or object inside the hosted frame. The navigation journal is hidden
        /// by the XAML.
        /// </summary>
        public void SetEditorFrame(Object frame)
        {
            detailFrame.NavigationService.Navigate(frame);
        }

        private void updateLanguageStrings()
        {
            Title = ResourceMngr.GetString("VariableEditorTitleStr");
            buttonClose.Content = ResourceMngr.GetString("CloseStr");
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            // Hide keeps the window and its frame content alive for reuse.
            Hide();
        }

        /// <summary>
        /// Closing is cancelled and the window is only hidden, so the same instance can be shown
        /// again. A real close would make a later Show throw.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }
    }
}
