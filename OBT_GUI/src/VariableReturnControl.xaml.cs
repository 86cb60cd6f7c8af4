using System;
using System.Windows;
using System.Windows.Controls;
using Translator;
using OBTEditor;

namespace OBT_GUI
{
	public partial class VariableReturnControl : UserControl
	{
		/// <summary>
		/// This constructor leaves the DataContext null and does not subscribe; SetModel does both
		/// on its first call.
		/// </summary>
		public VariableReturnControl()
		{
			InitializeComponent();
			this.DataContext = null;
		}
		public VariableReturnControl(Object model)
		{
			InitializeComponent();
			this.DataContext = model;
			ResourceMngr.NotifyObservers += new NotifyHandler(updateLanguageStrings);
			updateLanguageStrings();
		}
		public void SetModel(Object model)
		{
			// This is needed because the datacontext needs to be initialized after 
			// ResourceMngr notifies observers of a language change.
			// If we don't do this ResourceMngr gets a null reference in updateLanguageStrings
			if (this.DataContext == null)
			{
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
			else
			{
				this.DataContext = model;
			}
		}
		private void updateLanguageStrings()
		{
			this.UseReturnValueText.Text = ResourceMngr.GetString("UseReturnValue");
			this.textBlockName.Text = ResourceMngr.GetString("ReturnName");
			this.textBlockSelections.Text = ResourceMngr.GetString("ReturnValues");
			this.textBlockNewSelection.Text = ResourceMngr.GetString("NewReturnValue");
		}

		private void addButton_Click(object sender, RoutedEventArgs e)
		{
			// The entry text is kept when addItem rejects it, and focus goes back to the box for
			// the next value.
			if ((this.DataContext as VariableReturn).addItem(valueText.Text) == true)
			{
				this.valueText.Text = "";
			}
			this.valueText.Focus();
		}

		private void deleteButton_Click(object sender, RoutedEventArgs e)
		{
			VariableReturn rtn = this.DataContext as VariableReturn;
			// With no selection the index is -1, and that value goes to the model as is.
			int index = this.valuesList.Items.IndexOf(this.valuesList.SelectedItem);
			rtn.removeItem(index);
		}

		private void upButton_Click(object sender, RoutedEventArgs e)
		{
			VariableReturn rtn = this.DataContext as VariableReturn;
			int index = this.valuesList.Items.IndexOf(this.valuesList.SelectedItem);
			// The value is captured before the move so it can be reselected afterwards, because
			// reordering can drop the selection.
			Object selectedVal = this.valuesList.SelectedValue;
			rtn.moveUp(index);
			if (selectedVal != null)
			{
				this.valuesList.SelectedValue = selectedVal;
			}
		}

		private void dnButton_Click(object sender, RoutedEventArgs e)
		{
			VariableReturn rtn = this.DataContext as VariableReturn;
			int index = this.valuesList.Items.IndexOf(this.valuesList.SelectedItem);
			Object selectedVal = this.valuesList.SelectedValue;
			rtn.moveDn(index);
			if (selectedVal != null)
			{
				this.valuesList.SelectedValue = selectedVal;
			}
		}
	}
}
