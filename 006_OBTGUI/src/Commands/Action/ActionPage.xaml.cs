using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace OBT_GUI.Commands.Action
{
    /// <summary>
    /// Interaction logic for ActionPage.xaml
    /// </summary>
    public partial class ActionPage : Page
    {
        /// <summary>
        /// Builds the action selector and shows a detail control for the current action; the model
        /// is used as an OBTEditor.ActionCommand throughout, so any other model type fails on the
        /// casts below.
        /// </summary>
        public ActionPage(object model)
        {
            InitializeComponent();

            // DataContext must be set before updateDetails runs, because updateDetails reads the
            // command back from DataContext.
            DataContext = model;

            // Set up Translator interface
            Translator.ResourceMngr.NotifyObservers += new Translator.NotifyHandler(updateLanguageStrings);

            // Called once here so labels are filled before the first language change notification
            // arrives.
            updateLanguageStrings();

            // Set up control event handling
            ((OBTEditor.Command)(model as OBTEditor.ActionCommand)).PropertyChanged +=
                new PropertyChangedEventHandler(PropertyChanged);

            // Create Action detail control
            updateDetails();
        }

        private void updateLanguageStrings()
        {
            textBlockAction.Text = Translator.ResourceMngr.GetString("CommandActionActionStr");
        }

        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of Action swaps the detail control; other property changes leave the
            // current control in place.
            if (e.PropertyName == "Action")
                updateDetails();
        }

        /// <summary>
        /// Replaces the detail control on every call, so any state held in the previous control is
        /// discarded.
        /// </summary>
        private void updateDetails()
        {
            // A null Action reaches the else branch and leaves no detail control shown.
            OBTEditor.ActionCommand ac = DataContext as OBTEditor.ActionCommand;

            // Create sub-controls for specific applications
            // Switch on type
            if (ac.Action is OBTEditor.CustomAction)
            {
                actionDetail.Content = new CustomActionControl(ac.Action);
            }
            else if (ac.Action is OBTEditor.SimpleScpiAction)
            {
                actionDetail.Content = new SimpleScpiActionControl(ac.Action);
            }
            else
                actionDetail.Content = null;
        }
    }
}
