// PortStreamScpiActionControl.xaml.cs

using OBTEditor;
using System.Windows.Controls;
using Translator;

namespace OBT_GUI
{
    /// <summary>
    /// Interaction logic for PortStreamScpiActionControl.xaml
    /// </summary>
    public partial class PortStreamScpiActionControl : UserControl
    {
        public PortStreamScpiActionControl(object model)
        {
            this.InitializeComponent();
            this.DataContext = model;

            // Called once here so the labels are filled at construction; the subscription alone
            // only fires on a later language change.
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            textBlockPort.Text = Translator.ResourceMngr.GetString("CommandActionPortStr");
            textBlockStream.Text = Translator.ResourceMngr.GetString("CommandActionStreamStr");
        }
    }
}
