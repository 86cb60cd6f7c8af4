using System;
using System.Windows;
using System.Windows.Controls;
using Translator;
using OBTEditor;

namespace OBT_GUI
{
	public partial class VariableDetailsListPage : Page
	{
		/// <summary>
		/// The page subscribes to language changes for its whole lifetime and is never unsubscribed
		/// here, so the labels refresh whenever the interface language changes.
		/// </summary>
		public VariableDetailsListPage(Object model)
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
			this.textBlockSelections.Text = ResourceMngr.GetString("VariableSelectionsStr");
			this.textBlockNewSelection.Text = ResourceMngr.GetString("VariableNewSelectionStr");
		}

		/// <summary>
		/// Clears the box only when the model accepts the entry, so rejected text stays for the
		/// user to correct; focus returns either way for quick entry of the next choice.
		/// </summary>
		private void addButton_Click(object sender, RoutedEventArgs e)
		{
			if ((this.DataContext as VariableDetailsList).addItem(valueText.Text) == true)
			{
				this.valueText.Text = "";
			}
			this.valueText.Focus();
		}

		private void deleteButton_Click(object sender, RoutedEventArgs e)
		{
			VariableDetailsList list = this.DataContext as VariableDetailsList;
			// With nothing selected IndexOf returns -1, and that value is passed on to the model
			// unchanged.
			int index = this.valuesList.Items.IndexOf(this.valuesList.SelectedItem);
			list.removeItem(index);
		}

		private void upButton_Click(object sender, RoutedEventArgs e)
		{
			VariableDetailsList list = this.DataContext as VariableDetailsList;
			int index = this.valuesList.Items.IndexOf(this.valuesList.SelectedItem);
			// The selection is saved before the move and restored after it, because reordering the
			// bound list can clear the ListBox selection.
			Object selectedVal = this.valuesList.SelectedValue;
			list.moveUp(index);
			if (selectedVal != null)
			{
				this.valuesList.SelectedValue = selectedVal;
			}
		}

		private void dnButton_Click(object sender, RoutedEventArgs e)
		{
			VariableDetailsList list = this.DataContext as VariableDetailsList;
			int index = this.valuesList.Items.IndexOf(this.valuesList.SelectedItem);
			Object selectedVal = this.valuesList.SelectedValue;
			list.moveDn(index);
			if (selectedVal != null)
			{
				this.valuesList.SelectedValue = selectedVal;
			}
		}
		
		private void defButton_Click(object sender, RoutedEventArgs e)
		{
			VariableDetailsList list = this.DataContext as VariableDetailsList;
			int index = this.valuesList.Items.IndexOf(this.valuesList.SelectedItem);
			list.setDefValue(index);
		}
	}
}
