using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Translator;

namespace OBT_GUI
{
    /// <summary>
    /// Interaction logic for SequenceSettingsPage.xaml
    /// </summary>
    public partial class SequenceSettingsPage : Page
    {
        /// <summary>
        /// ID equals the item's position in ImageDataList. The editor stores the combo box
        /// SelectedIndex, so the order of the list fixes which icon each index means.
        /// </summary>
        public class ImageData
        {
            public int ID { get; set; }
            public String Image { get; set; }
        }

        private List<ImageData> ImageDataList = new List<ImageData>();
        private List<string> UploadFileSourceList = new List<string>();
        private List<string> UploadTargetTypeList = new List<string>();

        public SequenceSettingsPage(object editor)
        {
            // Assigned before InitializeComponent so bindings declared in XAML resolve against the
            // editor as soon as the tree is built.
            this.DataContext = editor;

            InitializeComponent();
            ImageDataList.Add(new ImageData { ID = 0, Image = "Resources/icons/ptp_white.png" });
            ImageDataList.Add(new ImageData { ID = 1, Image = "Resources/icons/ptp_blue.png" });
            ImageDataList.Add(new ImageData { ID = 2, Image = "Resources/icons/ptp_green.png" });
            ImageDataList.Add(new ImageData { ID = 3, Image = "Resources/icons/ptp_red.png" });
            ImageDataList.Add(new ImageData { ID = 4, Image = "Resources/icons/ptp_yellow.png" });
            ImageDataList.Add(new ImageData { ID = 5, Image = "Resources/icons/ptp_grey.png" });
            imageComboBox.ItemsSource = ImageDataList;
            // The icon choice follows the editor: a new or loaded scenario, and the page's own edits.
            (editor as OBTEditor.OBT).PropertyChanged += (sender, e) => { if (e.PropertyName == "IconIndex") showIconIndex(); };
            showIconIndex();

            ResourceMngr.NotifyObservers += new NotifyHandler(updateLanguageStrings);

            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            textBlockScenario.Text = ResourceMngr.GetString("ScenarioTitleStr");
            textBlockAppName.Text = ResourceMngr.GetString("ScenarioAppNameStr");
            textBlockAppIcon.Text = ResourceMngr.GetString("ScenarioAppIconStr");
            textBlockComment.Text = ResourceMngr.GetString("ScenarioCommentStr");
            textBlockPassword.Text = ResourceMngr.GetString("ScenarioPasswordStr");
            iconButton.Content = ResourceMngr.GetString("BrowseStr");
            buttonClose.Content = ResourceMngr.GetString("CloseStr");
            textBlockDefault.Text = ResourceMngr.GetString("ScenarioDefaultStr");
            textBlockCustom.Text = ResourceMngr.GetString("ScenarioCustomStr");

            textFileUpload.Text = ResourceMngr.GetString("UseFilleUpload");
            {
                // Keeps the user's choice across a language change. The list is rebuilt with
                // translated texts and the same position is selected again, with 0 when nothing
                // was selected.
                var index = comboBoxFileUploadSrcType.SelectedIndex;
                if (index < 0)
                {
                    index = 0;
                }
                // ItemsSource is cleared first because the same List instance is reassigned.
                // Without this the combo box would not see the new contents.
                comboBoxFileUploadSrcType.ItemsSource = null;
                UploadFileSourceList.Clear();
                string strResultDir = ResourceMngr.GetString("FileUploadSourceTypeResultDir");
                string strResultSummary = ResourceMngr.GetString("FileUploadSourceTypeResultSummaryReport");
                // Entry order defines the meaning of the index: 0 is the result directory and 1 is
                // the summary report.
                UploadFileSourceList.Add(strResultDir);
                UploadFileSourceList.Add(strResultSummary);
                comboBoxFileUploadSrcType.ItemsSource = UploadFileSourceList;
                comboBoxFileUploadSrcType.SelectedIndex = index;
            }

            {
                var index = comboBoxUploadTargetType.SelectedIndex;
                if (index < 0)
                {
                    index = 0;
                }
                comboBoxUploadTargetType.ItemsSource = null;
                UploadTargetTypeList.Clear();
                string strResultDir = ResourceMngr.GetString("FileUploadDestinationTypeOnlineStorage");
                string strResultSummary = ResourceMngr.GetString("FileUploadDestinationTypeHTTPServer");
                // Entry order defines the meaning of the index: 0 is online storage and 1 is an
                // HTTP server.
                UploadTargetTypeList.Add(strResultDir);
                UploadTargetTypeList.Add(strResultSummary);
                comboBoxUploadTargetType.ItemsSource = UploadTargetTypeList;
                comboBoxUploadTargetType.SelectedIndex = index;
            }
        }

        private void Default_Checked(object sender, RoutedEventArgs e)
        {
            // Checked can fire while InitializeComponent is still building the tree, before
            // imageComboBox is assigned, so nothing is written then.
            if (imageComboBox == null)
                return;

            // A preset icon is stored as its list index, falling back to 0 when no item is
            // selected.
            if (Convert.ToBoolean(radioButtonDefault.IsChecked))
            {
                (this.DataContext as OBTEditor.OBT).IconIndex = imageComboBox.SelectedIndex > -1 ? imageComboBox.SelectedIndex : 0;
            }
        }

        /// <summary>
        /// -1 checks Custom; a preset index checks Default and selects that icon.
        /// </summary>
        private void showIconIndex()
        {
            int index = (this.DataContext as OBTEditor.OBT).IconIndex;
            if (index >= 0)
            {
                imageComboBox.SelectedIndex = index;
            }
            radioButtonDefault.IsChecked = (index >= 0);
            radioButtonCustom.IsChecked = (index < 0);
        }

        /// <summary>
        /// Another preset icon is stored while Default is checked.
        /// </summary>
        private void imageComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Convert.ToBoolean(radioButtonDefault.IsChecked) && imageComboBox.SelectedIndex > -1
                && (this.DataContext as OBTEditor.OBT).IconIndex != imageComboBox.SelectedIndex)
            {
                (this.DataContext as OBTEditor.OBT).IconIndex = imageComboBox.SelectedIndex;
            }
        }

        private void Custom_Checked(object sender, RoutedEventArgs e)
        {
            if (imageComboBox == null)
                return;

            // IconIndex -1 marks a custom icon file instead of a preset index.
            if (Convert.ToBoolean(radioButtonCustom.IsChecked))
            {
                (this.DataContext as OBTEditor.OBT).IconIndex = -1;
            }
        }

        private void browseButton_Click(object sender, RoutedEventArgs e)
        {
            // Create OpenFileDialog 
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            // Set filter for file extension and default file extension 
            dlg.Filter = ResourceMngr.GetString("FileImageFiles") + " (*.png)|*.png" + "|" + ResourceMngr.GetString("FileAllFiles") + " (*.*)|*.*";
            dlg.DefaultExt = ".png";
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Display OpenFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();

            // Use the selected file as the application icon 
            if (result == true)
            {
                var name = ((Button)sender).Name;

                // Only the icon browse button is handled; other senders leave the editor
                // unchanged.
                if (name.Equals("iconButton"))
                {
                    // SetIcon returns false when the chosen file is not accepted as an image, and
                    // the user is told so.
                    if (!(this.DataContext as OBTEditor.OBT).SetIcon(dlg.FileName))
                    {
                        MessageBox.Show(ResourceMngr.GetString("InvalidImage"), ResourceMngr.GetString("ErrorStr"));
                    }
                }
            }
        }

        /// <summary>
        /// Closing is routed through the main window's settings button handler, which owns this
        /// page's visibility.
        /// </summary>
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)System.Windows.Application.Current.MainWindow).settingsButton_Click(sender, e);
        }
    }
}
