/*
 * A page that shows an action command. It picks a detail control from the runtime type of the
 * command's Action and copies the comment box back into the command on every edit. It listens to
 * the command's PropertyChanged so that the detail control is rebuilt when Action changes. Its
 * language handling follows the same subscribe-on-load and unsubscribe-on-unload pattern as the
 * other pages.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using OBTEditor;

namespace OBT_GUI.Commands.Action
{
    /// <summary>
    /// Interaction logic for ActionPage.xaml
    /// </summary>
    public partial class ActionPage : Page
    {
        public ActionPage(object model)
        {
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
            (model as ActionCommand).PropertyChanged += PropertyChanged;
            // updateDetails reads the DataContext, so it must run after the model is assigned.
            updateDetails();
            textBoxComment.Text = (model as ActionCommand).Comment;
        }

        private void updateLanguageStrings()
        {
            textBlockAction.Text          = Translator.ResourceMngr.GetString("CommandActionActionStr");
            textBlockComment.Text         = Translator.ResourceMngr.GetString("CommandActionCommentStr");
        }

        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to Action rebuilds the detail area; any other property change is
            // ignored.
            if (e.PropertyName == "Action")
            {
                updateDetails();
            }
        }

        private void updateDetails()
        {
            ActionCommand acCommand = this.DataContext as ActionCommand;

            // A new detail control is built each time. Any other Action type, including null,
            // fails both checks and clears the area.
            if (acCommand.Action is CustomAction)
            {
                actionDetail.Content = new CustomActionControl(acCommand.Action);
            }
            else if (acCommand.Action is SimpleScpiAction)
            {
                actionDetail.Content = new SimpleScpiActionControl(acCommand.Action);
            }
            else
            {
                actionDetail.Content = null;
            }
        }

        private void textBoxComment_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Each keystroke writes the whole text to the command's Comment.
            updateComment();
        }

        private void updateComment()
        {
            string comment = textBoxComment.Text;

            (this.DataContext as ActionCommand).Comment = comment;
        }
    }
}
