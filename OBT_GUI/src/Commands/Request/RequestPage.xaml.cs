/*
 * Code-behind for the page that edits the variable a request command asks for. The constructor
 * binds the command, keeps the labels in the current language, shows the detail page that fits the
 * variable's Details, and hands the variable's ReturnValues to returnControl. Each selection
 * change in the types list rebuilds the detail page from the command's current Details.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

using OBTEditor;

namespace OBT_GUI.Commands.Request {
    /// <summary>
    /// Interaction logic for RequestPage.xaml
    /// </summary>
    public partial class RequestPage : Page {
        public RequestPage(object model) {
            InitializeComponent();
            this.DataContext = model;
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            this.Loaded += (s, e) => {
                Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
                Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
                updateLanguageStrings();
            };
            this.Unloaded += (s, e) => Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
            updateLanguageStrings();
            // Details are shown once here because no selection change has happened yet when the
            // page is built.
            updateDetails();

            RequestCommand command = this.DataContext as RequestCommand;
            returnControl.SetModel(command.Variable.ReturnValues);
        }

        private void updateLanguageStrings() {
            textBlockType.Text = Translator.ResourceMngr.GetString("VariableTypeStr");
            textBlockName.Text = Translator.ResourceMngr.GetString("VariableNameStr");
            textBlockValue.Text = Translator.ResourceMngr.GetString("VariableValueStr");
            textBlockTitle.Text = Translator.ResourceMngr.GetString("VariableTitleStr");
            textBlockPrompt.Text = Translator.ResourceMngr.GetString("PromptStr");
        }

        private void typesList_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            updateDetails();
        }

        private void updateDetails() {
            RequestCommand command = this.DataContext as RequestCommand;

            // A list details object and a single-value details object each get their own editor
            // page in detailFrame. Anything else, null included, navigates to a null Uri, so the
            // frame shows no content.
            if (command.Variable.Details is VariableDetailsList)
                detailFrame.NavigationService.Navigate(new VariableDetailsListPage(command.Variable.Details));
            else if (command.Variable.Details is VariableDetailsValue)
                detailFrame.NavigationService.Navigate(new VariableDetailsValuePage(command.Variable.Details));
            else
                detailFrame.NavigationService.Navigate((Uri)null);
        }

    }
}
