using System.Windows.Controls;
using OBTEditor;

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

            // If this is a TpApplicationCommand
            // Add the control to show its details
            if (model as OBTEditor.TpApplicationCommand != null)
            {
                detailContent.Content = new OBT_GUI.Applications.Transport.TpApplicationDetail(model);
            }

            // Keeps the labels in step with later language switches; the next line fills them for
            // the first time.
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            textBlockSelect.Text = Translator.ResourceMngr.GetString("ApplicationSelectResourcesStr");
            textBlockComment.Text = Translator.ResourceMngr.GetString("ApplicationCommentStr");
        }
    }
}
