using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Media.Animation;
using OBTEditor;
using Translator;

namespace OBT_GUI
{
    /// <summary>
    /// Interaction logic for CustomActionControl.xaml
    /// </summary>
    public partial class CustomActionControl : UserControl
    {
        #region Constructors

        public CustomActionControl(object model)
        {
            this.InitializeComponent();
            this.DataContext = model;

            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
        }
        #endregion

        private void updateLanguageStrings()
        {
            textBlockScpiLbl.Text = Translator.ResourceMngr.GetString("CommandActionSCPIStr");
            textBlockSelectVariable.Text = Translator.ResourceMngr.GetString("CommandActionSelectVariableStr");
            buttonTextImport.Text = Translator.ResourceMngr.GetString("CommandActionImportFromFileStr");
            buttonTextValidate.Text = Translator.ResourceMngr.GetString("CommandActionValidateStr");

            textBlockScript.Text = Translator.ResourceMngr.GetString("CommandActionScriptStr");
            textBlockScpi.Text = Translator.ResourceMngr.GetString("CommandActionSCPIStr");
        }

        #region Event Handlers
        private void importButton_Click(object sender, RoutedEventArgs e)
        {
            // model is null if the DataContext is not a CustomAction, and then the assignment
            // inside the try throws and shows the load error.
            CustomAction model = this.DataContext as CustomAction;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".*";
            openFileDialog.Filter = Translator.ResourceMngr.GetString("FileAllFiles") + " (*.*)|*.*";
            Nullable<bool> result = openFileDialog.ShowDialog();
            if (result == true)
            {
                try
                {
                    // Any failure opening or reading the file is caught and reported as a load
                    // failure, leaving the script unchanged.
                    System.IO.StreamReader sr = new System.IO.StreamReader(openFileDialog.FileName);

                    // sets value on CustomAction object which notifies bindings on CustomControl
                    model.CustomScript = sr.ReadToEnd();
                }
                catch(Exception)
                {
                    System.Windows.MessageBox.Show(Translator.ResourceMngr.GetString("FailedToLoadScriptFileStr"),
                        Translator.ResourceMngr.GetString("ErrorStr"));
                }
            }
        }

        private void validateButton_Click(object sender, RoutedEventArgs e)
        {
            // Validates through the Script property of the base Action, which may differ from the
            // CustomScript that the import sets.
            string result = CompileWrapper.validateScript(((OBTEditor.Action)(this.DataContext as CustomAction)).Script);
            // An empty result from validateScript means no compile errors; any other text is shown
            // after the localized header.
            if (result != "")
            {
                result = Translator.ResourceMngr.GetString("CompileErrorStr") + "\n\n" + result;
                MessageBox.Show(result, Translator.ResourceMngr.GetString("ErrorCheckStr"));
            }
            else
            {
                MessageBox.Show(Translator.ResourceMngr.GetString("NoErrorsStr"), Translator.ResourceMngr.GetString("ErrorCheckStr"));
            }
        }
        #endregion
    }
}
