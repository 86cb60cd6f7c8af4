using System;
using System.Windows;
using System.Windows.Controls;
using OBTEditor;
using Translator;

namespace OBT_GUI.Pages
{
    /// <summary>
    /// Slide-out page over the scenario's global variables (OBT.GlobalVariables): add, delete, and
    /// edit the selected one's name, type, value and details.
    /// </summary>
    public partial class GlobalVariablePage : Page
    {
        /// <summary>
        /// The editor becomes the DataContext before InitializeComponent, so the bindings created
        /// there already resolve against it. The add and delete handlers expect it to be an OBT;
        /// with any other object, `as` yields null and they throw.
        /// </summary>
        public GlobalVariablePage(object editor)
        {
            DataContext = editor;
            InitializeComponent();
            // Labels are set in code rather than bound, so a language switch has to call back here
            // to re-read them.
            ResourceMngr.NotifyObservers += new NotifyHandler(updateLanguageStrings);
            updateLanguageStrings();
            // Nothing is selected yet, so this disables the detail area and clears the frame.
            updateDetails();
        }

        private void updateLanguageStrings()
        {
            textBlockTitle.Text = ResourceMngr.GetString("MenuSettingsVariablesStr");
            textBlockName.Text = ResourceMngr.GetString("VariableNameStr");
            textBlockType.Text = ResourceMngr.GetString("VariableTypeStr");
            textBlockValue.Text = ResourceMngr.GetString("VariableValueStr");
            buttonClose.Content = ResourceMngr.GetString("CloseStr");
        }

        private void addButton_Click(object sender, RoutedEventArgs e)
        {
            OBT obt = DataContext as OBT;
            Variable variable = new Variable(obt);
            obt.GlobalVariables.Variables.Add(variable);
            // Selecting the new item raises variablesList_SelectionChanged, which navigates the
            // frame to the new variable's detail page.
            variablesList.SelectedItem = variable;
        }

        private void deleteButton_Click(object sender, RoutedEventArgs e)
        {
            Variable variable = variablesList.SelectedItem as Variable;
            // With nothing selected, Delete does nothing.
            if (variable != null)
            {
                (DataContext as OBT).GlobalVariables.Variables.Remove(variable);
            }
        }

        private void variablesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            updateDetails();
        }

        /// <summary>
        /// A type change can replace the variable's Details with another kind, so the detail page
        /// is rebuilt.
        /// </summary>
        private void typeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            updateDetails();
        }

        /// <summary>
        /// Shows the page for the selected variable's details, as the Request page does.
        /// </summary>
        private void updateDetails()
        {
            Variable variable = variablesList.SelectedItem as Variable;
            variableDetail.IsEnabled = (variable != null);
            // Any Details kind other than these two, or no selection, navigates to a null Uri and
            // leaves the frame empty.
            if (variable != null && variable.Details is VariableDetailsList)
                detailFrame.NavigationService.Navigate(new VariableDetailsListPage(variable.Details));
            else if (variable != null && variable.Details is VariableDetailsValue)
                detailFrame.NavigationService.Navigate(new VariableDetailsValuePage(variable.Details));
            else
                detailFrame.NavigationService.Navigate((Uri)null);
        }

        /// <summary>
        /// Closing goes through the main window's settings button handler, so that handler alone
        /// decides how the page slides out.
        /// </summary>
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)System.Windows.Application.Current.MainWindow).variableSettingsButton_Click(sender, e);
        }
    }
}
