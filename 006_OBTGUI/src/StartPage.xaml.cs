using OBTEditor;
using System.Windows.Controls;
using Translator;

namespace OBT_GUI
{
    /// <summary>
    /// Interaction logic for StartPage.xaml
    /// </summary>
    public partial class StartPage : Page
    {
        public StartPage(object model)
        {
            this.InitializeComponent();
            this.DataContext = model;

            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            textBlockTestMode.Text = Translator.ResourceMngr.GetString("StartTestModeStr");
            textBlockAuto.Text = Translator.ResourceMngr.GetString("StartAutoStr");
            textBlockManual.Text = Translator.ResourceMngr.GetString("StartManualStr");
            textBlockTimed.Text = Translator.ResourceMngr.GetString("StartTimedStr");
            textBlockDay.Text = Translator.ResourceMngr.GetString("StartDaysStr");
            textBlockHrs.Text = Translator.ResourceMngr.GetString("StartHoursStr");
            textBlockMin.Text = Translator.ResourceMngr.GetString("StartMinutesStr");
            textBlockSec.Text = Translator.ResourceMngr.GetString("StartSecondsStr");

            // The description comes from the model rather than a resource key, yet it is refreshed
            // on each language change along with the labels; a non-StartCommand DataContext throws
            // here.
            StartCommand model = this.DataContext as StartCommand;
            description.Text = model.ModeDescription;
        }
    }
}
