using System;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace OBT_GUI
{
	/// <summary>
	/// Interaction logic for StartPage.xaml
	/// </summary>
	public partial class StartPage : System.Windows.Controls.Page
	{
        public StartPage(System.Object model)
		{
			InitializeComponent();
			this.DataContext = model;
			 
            //Translate test mode strings
			Translator.ResourceMngr.NotifyObservers += new Translator.NotifyHandler(updateLanguageStrings);		
            this.updateLanguageStrings();
			Loaded += (s, e) => {
				Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
				Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
				this.updateLanguageStrings();
			};
			Unloaded += (s, e) => Translator.ResourceMngr.NotifyObservers -= updateLanguageStrings;
			// A new run mode changes the description as a new language does.
			(model as OBTEditor.StartCommand).PropertyChanged += (sender, e) => { if (e.PropertyName == "ModeDescription") this.updateLanguageStrings(); };
		}
		
		/* Translate strings.
		*/
		private void updateLanguageStrings()
		{
			this.textBlockTestMode.Text = Translator.ResourceMngr.GetString("StartTestModeStr");
			this.textBlockAuto.Text = Translator.ResourceMngr.GetString("StartAutoStr");
			this.textBlockManual.Text = Translator.ResourceMngr.GetString("StartManualStr");
			this.textBlockTimed.Text = Translator.ResourceMngr.GetString("StartTimedStr");
			this.textBlockDay.Text = Translator.ResourceMngr.GetString("StartDaysStr");
			this.textBlockHrs.Text = Translator.ResourceMngr.GetString("StartHoursStr");
			this.textBlockMin.Text = Translator.ResourceMngr.GetString("StartMinutesStr");
			this.textBlockSec.Text = Translator.ResourceMngr.GetString("StartSecondsStr");
			
			// The page assumes its model is a StartCommand; the description is refreshed here so
			// it follows language changes too.
			OBTEditor.StartCommand start = this.DataContext as OBTEditor.StartCommand;
			this.description.Text = start.ModeDescription;			
		}
	}
}
