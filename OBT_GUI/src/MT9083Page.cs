using Microsoft.Win32;
using OTDREditor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace OBT_GUI
{
    public partial class MT9083Page : Page
    {
        public MT9083Page(object editor)
        {
            DataContext = editor;
            InitializeComponent();
            // The detail frame hosts the actual settings editor. This page only handles file
            // commands.
            detailFrame.NavigationService.Navigate(new Applications.Optical.OtdrCfgEditPage(editor));
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
        }


        public void newButton_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as OTDREditor.OTDR).New();
        }
        public void openButton_Click(object sender, RoutedEventArgs e)
        {
            Open();
        }
        public void saveButton_Click(object sender, RoutedEventArgs e)
        {
            Save();
        }

        public void saveAsButton_Click(object sender, RoutedEventArgs e)
        {
            SaveAs();
        }
        private void Open()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.DefaultExt = ".acm";
            dialog.Filter = "ACM Files (*.acm)|*.acm";
            if (dialog.ShowDialog() == true)
            {
                OpenFile(dialog.FileName);
            }
        }
        //to be called from apps like opticalUI, that want to directly supply an acm.
        public void OpenFile(string spec)
        {
            OTDREditor.OTDR otdr = (DataContext as OTDREditor.OTDR);
            // The file is imported through ACM comments, so an ACM without the "SEEK" comment
            // block fails to load even if its commands are valid.
            int result = ImportACM(spec);
            if (result != 0)
            {
                MessageBox.Show(Translator.ResourceMngr.GetString("FileLoadFailed"),
                    Translator.ResourceMngr.GetString("FileLoadError"));

                otdr.New();

                return;
            }
            otdr.FileName = spec;
        }
        /// <summary>
        /// Unlike the MT1X00 page, validation errors here always block saving; there is no option
        /// to save anyway.
        /// </summary>
        public bool Save()
        {
            OTDREditor.OTDR otdr = (DataContext as OTDREditor.OTDR);
            if (otdr.FileName != "")
            {
                string errorMsg = otdr.Validate();
                if (errorMsg != "")
                {
                    MessageBox.Show(errorMsg, Translator.ResourceMngr.GetString("FileSaveError"));
                    return false;
                }

                Console.WriteLine(otdr.FileName);
                int result = ExportACM(otdr.FileName);

                if (result != 0)
                {
                    MessageBox.Show(Translator.ResourceMngr.GetString("FileSaveFailed"),
                        Translator.ResourceMngr.GetString("FileSaveError"));
                    return false;
                }
            }

            else
            {
                return SaveAs();
            }
            return true;
        }

        private bool SaveAs()
        {
            OTDREditor.OTDR otdr = (DataContext as OTDREditor.OTDR);

            string errorMsg = otdr.Validate();
            if (errorMsg != "")
            {
                MessageBox.Show(errorMsg, Translator.ResourceMngr.GetString("FileSaveError"));
                return false;
            }

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.DefaultExt = ".acm";
            dialog.Filter = "ACM Files (*.acm)|*.acm";
            if (dialog.ShowDialog() == true)
            {
                int result = ExportACM(dialog.FileName);
                if (result != 0)
                {
                    MessageBox.Show(Translator.ResourceMngr.GetString("FileSaveFailed"),
                        Translator.ResourceMngr.GetString("FileSaveError"));
                    return false;
                }
                otdr.FileName = dialog.FileName;
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Export order is the SEEK comment holding the settings, then init, setup, run and save.
        /// Import reads only the SEEK comment, so that block alone must be enough to rebuild the
        /// editor. Any exception returns 1 and leaves UnsavedChanges set.
        /// </summary>
        private int ExportACM(string fileName)
        {
            ACMEditor.ACM acm = new ACMEditor.ACM();
            SeekOTDR seekOTDR = (DataContext as SeekOTDR);
            try
            {
                acm.AddCommand(new ACMEditor.CommentCommand("SEEK", seekOTDR.saveACMSettings()));
                acm.AddCommand(new ACMEditor.InitCommand());
                acm.AddCommand(new ACMEditor.SetupOTDR(seekOTDR));
                // A true argument runs the automatic measurement (INIT:AUT) in Auto test mode.
                acm.AddCommand(new ACMEditor.RunCommand(seekOTDR.TestMode == TestMode.Auto));
                acm.AddCommand(new ACMEditor.SaveCommand(seekOTDR.FileNameSOR));
                acm.ExportACM(fileName);
                seekOTDR.UnsavedChanges = false;
            }
            catch (Exception)
            {
                return 1;
            }

            return 0;
        }
        int ImportACM(string fileName)
        {
            ACMEditor.ACM acm = new ACMEditor.ACM();
            SeekOTDR seekOTDR = (DataContext as SeekOTDR);
            List<string> settings = acm.ImportComments(fileName, "SEEK");
            // A null result and an empty list are both treated as a failed load.
            if (settings == null) return 1;
            if (settings.Count == 0) return 1;

            return seekOTDR.loadACMSettings(settings);
        }
    }
}
