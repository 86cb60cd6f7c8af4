/*
 * Code-behind for the save command's page, which binds the command as DataContext and only
 * localizes its four labels; the file name label reuses the recall page's string key. It
 * subscribes to language changes in the constructor and again on Loaded, removing the handler
 * first so one subscription remains, and unsubscribes on Unloaded.
 */
using System.Text;
using System.Windows.Controls;

namespace OBT_GUI.Commands.Save {
    /// <summary>
    /// Interaction logic for SavePage.xaml
    /// </summary>
    public partial class SavePage : Page {
        public SavePage(object model) {
            InitializeComponent();
            this.DataContext = model;
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
            Loaded += (s, e) => {
                Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
                Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
                updateLanguageStrings();
            };
            Unloaded += (s, e) => Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
        }

        private void updateLanguageStrings() {
            textBlockFileName.Text = Translator.ResourceMngr.GetString("RecallFileNameStr");
            timeStampTextBlock.Text = Translator.ResourceMngr.GetString("SaveTimestampStr");
            reportTextBlock.Text = Translator.ResourceMngr.GetString("SaveReportStr");
            textBlockSelectVariable.Text = Translator.ResourceMngr.GetString("CommandActionSelectVariableStr");
        }
    }
}
