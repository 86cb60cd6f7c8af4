/*
 * Code-behind for the page that edits a judge command. The constructor binds the command as
 * DataContext and keeps the labels in the current language. It also links page and command both
 * ways: a change to the command's Judgement swaps in a matching detail control, and edits in the
 * comment box are written straight back to the command's Comment.
 */
using System.ComponentModel;
using System.Text;
using System.Windows.Controls;

using OBTEditor;

namespace OBT_GUI.Commands.Judge {
    /// <summary>
    /// Interaction logic for JudgePage.xaml
    /// </summary>
    public partial class JudgePage : Page {
        public JudgePage(object model) {
            InitializeComponent();
            this.DataContext = model;
            // Loaded removes the handler before adding it, so a page that is loaded more than once
            // keeps a single subscription. Unloaded drops it, so the translator stops updating a
            // page that is off screen.
            Loaded += (s, e) => {
                Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
                Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
                updateLanguageStrings();
            };
            Unloaded += (s, e) => Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
            updateLanguageStrings();
            (model as JudgeCommand).PropertyChanged += PropertyChanged;
            updateDetails();
            textBoxComment.Text = (model as JudgeCommand).Comment;
        }

        private void updateLanguageStrings() {
            textBlockJudge.Text = Translator.ResourceMngr.GetString("JudgeJudgeStr");
            textBlockComment.Text = Translator.ResourceMngr.GetString("CommandJudgeCommentStr");
        }

        private void PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == "Judgement")
                updateDetails();
        }

        private void updateDetails() {
            JudgeCommand command = this.DataContext as JudgeCommand;

            // Only CustomJudge and SyncAnalysisJudge have detail editors. Any other judgement,
            // including null, clears the detail area.
            if (command.Judgement is CustomJudge)
                judgeDetail.Content = new CustomJudgeControl(command.Judgement);
            else if (command.Judgement is SyncAnalysisJudge)
                judgeDetail.Content = new SyncAnalysisJudgeControl(command.Judgement);
            else
                judgeDetail.Content = null;
        }

        private void textBoxComment_TextChanged(object sender, TextChangedEventArgs e) {
            updateComment();
        }

        private void updateComment() {
            JudgeCommand command = this.DataContext as JudgeCommand;
            string comment = textBoxComment.Text;
            command.Comment = comment;
        }
    }
}
