using System;
using System.Windows;
using System.Windows.Controls;
using Translator;
using OBTEditor;

namespace OBT_GUI
{
	public partial class VariableDetailsValuePage : Page
	{
		/// <summary>
		/// The labels are set once now and again on every language change notification; the fields
		/// themselves get their values through binding to the model.
		/// </summary>
		public VariableDetailsValuePage(Object model)
		{
			InitializeComponent();
			this.DataContext = model;
			ResourceMngr.NotifyObservers += new NotifyHandler(updateLanguageStrings);
			updateLanguageStrings();
			Loaded += (s, e) => {
				ResourceMngr.NotifyObservers -= updateLanguageStrings;
				ResourceMngr.NotifyObservers += updateLanguageStrings;
				updateLanguageStrings();
			};
			Unloaded += (s, e) => ResourceMngr.NotifyObservers -= updateLanguageStrings;
		}
		private void updateLanguageStrings()
		{
			this.textBlockFormat.Text = ResourceMngr.GetString("VariableFormatStr");
			this.textBlockMin.Text = ResourceMngr.GetString("VariableMinStr");
			this.textBlockMax.Text= ResourceMngr.GetString("VariableMaxStr");
			this.textBlockDec.Text= ResourceMngr.GetString("VariableDecStr");
		}
	}
}
