using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace OBT_GUI.Applications.Transport
{
	/// <summary>
	/// Interaction logic for TpApplicationOtnControl.xaml
	/// </summary>
	public partial class TpApplicationDetail : UserControl
	{
		public TpApplicationDetail(object model)
		{
			InitializeComponent();
            // No bindings are set in code here; anything bound in the markup resolves against this
            // model.
            this.DataContext = model;
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
            Loaded += (s, e) => {
                Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
                Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
                updateLanguageStrings();
            };
            Unloaded += (s, e) => Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
		}
        private void updateLanguageStrings()
        {
            plusOtnTextBlock.Text = Translator.ResourceMngr.GetString("ApplicationPlusOtnStr");
           
        }
       

    }
}
