using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace OBT_GUI.Applications.Transport
{
    /// <summary>
    /// Interaction logic for TpApplicationOtnControl.xaml
    /// </summary>
    public partial class TpApplicationDetail : UserControl
    {
        /// <summary>
        /// Shows the plus-OTN option; the checkbox has no binding in this code, so only its label
        /// follows the language.
        /// </summary>
        public TpApplicationDetail(object model)
        {
            InitializeComponent();

            DataContext = model;

            // Set up Translator interface
            Translator.ResourceMngr.NotifyObservers += new Translator.NotifyHandler(updateLanguageStrings);

            // Fills the label once now, before any language change notification.
            updateLanguageStrings();
        }

        /// <summary>
        /// This method updates the language strings for this window
        /// </summary>
        private void updateLanguageStrings()
        {
            // Set up strings we can't bind automatically
            this.plusOtnTextBlock.Text = Translator.ResourceMngr.GetString("ApplicationPlusOtnStr");
        }
    }
}
