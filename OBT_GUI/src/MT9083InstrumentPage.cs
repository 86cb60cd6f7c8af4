using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace OBT_GUI
{
    /// <summary>
    /// Interaction logic for MT9083InstrumentPage.xaml
    /// </summary>
    public partial class MT9083InstrumentPage : Page
    {
        public MT9083InstrumentPage(object editor)
        {
            InitializeComponent();
            DataContext = editor;
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
        }
        
        private void updateLanguageStrings()
        {
            textBlockReport.Text = Translator.ResourceMngr.GetString("InstrumentTitleStr");

            buttonClose.Content = Translator.ResourceMngr.GetString("CloseStr");
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)Application.Current.MainWindow).instrumentButton_Click(sender, e);
        }

        /// <summary>
        /// Switching back to MT9083 re-enables 073 but does not restore an earlier 073 selection.
        /// </summary>
        private void radioButtonMT9083_Checked(object sender, RoutedEventArgs e)
        {
            radioButtonMT9083_073.IsEnabled = true;
        }

        /// <summary>
        /// Variant 073 is not offered with MT9085. If it was checked, the check moves to 053 before
        /// 073 is disabled, so the group is never left with a disabled choice selected.
        /// </summary>
        private void radioButtonMT9085_Checked(object sender, RoutedEventArgs e)
        {
            //if already checked item is disabled, move check mark up to a far supported item.
            if (radioButtonMT9083_073.IsChecked == true)
            {
                radioButtonMT9083_073.IsChecked = false;
                radioButtonMT9083_053.IsChecked = true;
            }
            radioButtonMT9083_073.IsEnabled = false;
        }
    }
}
