using OBTEditor;
using System.Windows.Controls;
using Translator;

namespace OBT_GUI
{
    /// <summary>
    /// Interaction logic for SimpleScpiActionControl.xaml
    /// </summary>
    public partial class SimpleScpiActionControl : UserControl
    {
        public SimpleScpiActionControl(object model)
        {
            this.InitializeComponent();
            this.DataContext = model;
            // The subscription comes before the optional child control is created, and the labels
            // are filled last, once the content is in place.
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;



            // Only a PortStreamScpiAction gets the extra port and stream controls; other models
            // leave customContent empty.
            var m = model as OBTEditor.PortStreamScpiAction;
            if (m != null)
            {
                this.customContent.Content = (new PortStreamScpiActionControl(model));
            }

            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            textBlockSCPI.Text = Translator.ResourceMngr.GetString("CommandActionSCPIStr");
            textBlockSelectVariable.Text = Translator.ResourceMngr.GetString("CommandActionSelectVariableStr");
        }
    }
}
