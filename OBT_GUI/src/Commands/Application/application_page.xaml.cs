/*
 * A page for an application command that shows localized labels. It adds transport detail content
 * only when the model is a TpApplicationCommand; for any other model the detail area stays empty.
 */
using System.Windows;
using System.Windows.Controls;

namespace OBT_GUI.Commands.Application
{
    /// <summary>
    /// Interaction logic for ApplicationPage.xaml
    /// </summary>
    public partial class ApplicationPage : Page
    {
        public ApplicationPage(object model)
        {
            InitializeComponent();

            this.DataContext = model;

            if (model is OBTEditor.TpApplicationCommand)
            {
                detailContent.Content = new Applications.Transport.TpApplicationDetail(model);
            }

            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
            // Unsubscribing and then resubscribing keeps a single language handler across load and
            // unload cycles.
            Loaded += delegate
            {
                Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
                Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
                updateLanguageStrings();
            };
            Unloaded += delegate { Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings; };
        }

        private void updateLanguageStrings()
        {
            textBlockSelect.Text = Translator.ResourceMngr.GetString("ApplicationSelectResourcesStr");
            textBlockComment.Text = Translator.ResourceMngr.GetString("ApplicationCommentStr");
        }
    }
}
