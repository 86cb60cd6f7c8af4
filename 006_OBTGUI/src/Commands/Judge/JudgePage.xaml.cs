using System.ComponentModel;
using System.Windows.Controls;
using OBTEditor;

namespace OBT_GUI.Commands.Judge
{
    /// <summary>
    /// Interaction logic for JudgePage.xaml
    /// </summary>
    public partial class JudgePage : Page
    {
        public JudgePage(object model)
        {
            InitializeComponent();
            this.DataContext = model;
            
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();

            // Subscribe to the model.
            OBTEditor.JudgeCommand cmd = model as OBTEditor.JudgeCommand;
            // The page follows the model, so a new Judgement chosen elsewhere rebuilds the detail
            // control.
            cmd.PropertyChanged += PropertyChanged;

            // Show the JudgeDetails
            updateDetails(); 
        }

        private void updateLanguageStrings()
        {
            textBlockJudge.Text = Translator.ResourceMngr.GetString("JudgeJudgeStr");
        }

        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {            
            // Other property changes leave the detail control as it is.
            if (e.PropertyName == "Judgement")
            {
                // Judgement was Changed
                updateDetails();
            }
        }

        /// <summary>
        /// Shows the details of the Judgement.
        /// </summary>
        private void updateDetails()
        {
            OBTEditor.JudgeCommand cmd = this.DataContext as OBTEditor.JudgeCommand;
            // Only a CustomJudge has extra settings; every other judgement clears the detail area.
            if (cmd.Judgement as OBTEditor.CustomJudge != null)
            {
                judgeDetail.Content = new CustomJudgeControl(cmd.Judgement);
            }
            else
            {
                // There is no additional detail for
                // PassFailJudge nor OtdrPassFailJudge
                judgeDetail.Content = null;
            }
        }
    }
}
