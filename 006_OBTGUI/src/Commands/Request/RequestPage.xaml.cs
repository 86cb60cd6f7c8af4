using System.Windows.Controls;
using OBTEditor;

namespace OBT_GUI.Commands.Request
{
    /// <summary>
    /// Interaction logic for RequestPage.xaml
    /// </summary>
    public partial class RequestPage : Page
    {
        public RequestPage(object model)
        {
            InitializeComponent();
            this.DataContext = model;

            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();

            // Show the details.
            updateDetails();

            // Link the return values model to the control.
            OBTEditor.RequestCommand cmd = this.DataContext as OBTEditor.RequestCommand;
            // The model must be a RequestCommand: cmd is used without a null check here and in
            // updateDetails.
            returnControl.SetModel(cmd.Variable.ReturnValues);
        }

        private void updateLanguageStrings()
        {
            textBlockType.Text = Translator.ResourceMngr.GetString("VariableTypeStr");
            textBlockName.Text = Translator.ResourceMngr.GetString("VariableNameStr");
            textBlockValue.Text = Translator.ResourceMngr.GetString("VariableValueStr");
            textBlockTitle.Text = Translator.ResourceMngr.GetString("VariableTitleStr");
            textBlockPrompt.Text = Translator.ResourceMngr.GetString("PromptStr");
        }

        /// <summary>
        /// A change of type can replace the variable's Details object, so the detail page is picked
        /// again.
        /// </summary>
        private void typesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            updateDetails();
        }

        /// <summary>
        /// Shows the details.
        /// </summary>
        private void updateDetails()
        {
            OBTEditor.RequestCommand cmd = this.DataContext as OBTEditor.RequestCommand;
            // The type of Details decides the sub-page; any other type, including null, clears the
            // frame.
            if (cmd.Variable.Details is VariableDetailsList)
            {
                detailFrame.NavigationService.Navigate(new VariableDetailsListPage(cmd.Variable.Details));
            }
            else if (cmd.Variable.Details is VariableDetailsValue)
            {
                detailFrame.NavigationService.Navigate(new VariableDetailsValuePage(cmd.Variable.Details));
            }
            else
            {
                // No page to display.
                detailFrame.NavigationService.Navigate(null);
            }
        }
    }
}
