using System.Windows.Controls;
using OBTEditor;

namespace OBT_GUI.Commands.Save
{
    /// <summary>
    /// Interaction logic for SavePage.xaml
    /// </summary>
    public partial class SavePage : Page
    {
        public SavePage(object model)
        {
            InitializeComponent();
            this.DataContext = model;

            // Subscribing keeps the labels in step with later language switches; the handler stays
            // registered for as long as the translator holds it.
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            // Fills the labels once now, because the event fires only when the language changes.
            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            textBlockFileName.Text = Translator.ResourceMngr.GetString("RecallFileNameStr");

            timeStampTextBlock.Text = Translator.ResourceMngr.GetString("SaveTimestampStr");
            reportTextBlock.Text = Translator.ResourceMngr.GetString("SaveReportStr");

            textBlockSelectVariable.Text = Translator.ResourceMngr.GetString("CommandActionSelectVariableStr");
        }
    }
}
