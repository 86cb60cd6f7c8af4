using System.Windows.Controls;
using Translator;
using OBTEditor;
using System.Windows;
using Microsoft.Win32;
using System;

namespace OBT_GUI
{
    /// <summary>
    /// Interaction logic for CustomJudgeControl.xaml
    /// </summary>
    public partial class CustomJudgeControl : UserControl
    {
        public CustomJudgeControl(object model)
        {
            this.InitializeComponent();
            this.DataContext = model;

            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            textBlockScript.Text = Translator.ResourceMngr.GetString("CommandActionScriptStr");
            textBlockScpi.Text = Translator.ResourceMngr.GetString("CommandActionSCPIStr");
            textBlockScpiLbl.Text = Translator.ResourceMngr.GetString("CommandActionSCPIStr");
            textBlockValue.Text = Translator.ResourceMngr.GetString("VariableValueStr");
            buttonTextImport.Text = Translator.ResourceMngr.GetString("CommandActionImportFromFileStr");
            buttonTextValidate.Text = Translator.ResourceMngr.GetString("CommandActionValidateStr");
        }

        #region Event Handlers
        private void importButton_Click(object sender, RoutedEventArgs e)
        {
            // model is null if the DataContext is not a CustomJudge, and then the assignment
            // inside the try throws and shows the load error.
            CustomJudge model = this.DataContext as CustomJudge;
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

                    // sets value on CustomJudge object which notifies bindings on CustomControl
                    model.CustomScript = sr.ReadToEnd();
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show(Translator.ResourceMngr.GetString("FailedToLoadScriptFileStr"),
                        Translator.ResourceMngr.GetString("ErrorStr"));
                }
            }
        }

        private void validateButton_Click(object sender, RoutedEventArgs e)
        {
            CustomJudge model = this.DataContext as CustomJudge;
            // Throws if the DataContext is not a CustomJudge, since model is used without a null
            // check.
            string result = CompileWrapper.validateScript(model.CustomScript);
            // An empty result from validateScript means the script compiled without errors.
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
