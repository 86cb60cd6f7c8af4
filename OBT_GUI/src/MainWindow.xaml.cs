using System;
using System.Deployment.Application;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Shapes;
using OBT_GUI.DataContext;

using OBTEditor;
using OTDREditor;
using Translator;

using OBT_GUI.Pages;

namespace OBT_GUI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

#region Members

        private bool m_UnsavedChanges;
        private string m_appMode;
        private MT1X00Page m_MT1X00Page;
        private MT9083Page m_MT9083Page;
        private OTDR otdrEditor;
        private OBT obtEditor;
        private ConnectionSettingsPage m_ConnectionSettingsPage;
        private SequenceSettingsPage m_SequenceSettingsPage;
        private ReportSettingsPage m_ReportSettingsPage;
        private GlobalVariablePage m_GlobalVariablePage;
        private bool bSlidePanelShown;

#endregion
#region Constructors + Destructors

        public MainWindow()
        {
            FocusManager.SetIsFocusScope(this, false);
            // Hooks the Closing event of the application's main window before the controls exist.
            // The base Window constructor makes the first window created the application's
            // MainWindow, so this normally subscribes to this window's own Closing event.
            Application.Current.MainWindow.Closing += new CancelEventHandler(MainWindow_Closing);                        
            m_UnsavedChanges = false;            
            
            InitializeComponent();

            // Initialize Editors (SeekOBT -> IBT File, DragDropOBT -> XML File)
            obtEditor = new DragDropOBT();
            obtEditor.PropertyChanged += new PropertyChangedEventHandler(editor_PropertyChanged);
            otdrEditor = new SeekOTDR();
            otdrEditor.PropertyChanged += new PropertyChangedEventHandler(editor_PropertyChanged);

            // Create Editor Pages
            m_MT1X00Page = new MT1X00Page(obtEditor);
            m_MT9083Page = new MT9083Page(otdrEditor);
            m_ConnectionSettingsPage = new ConnectionSettingsPage(obtEditor);
            m_SequenceSettingsPage = new SequenceSettingsPage(obtEditor);
            m_ReportSettingsPage = new ReportSettingsPage(obtEditor);
            m_GlobalVariablePage = new GlobalVariablePage(obtEditor);


            // Initialize Language
            ResourceMngr.NotifyObservers += new NotifyHandler(updateLanguageStrings);
            // The observer is registered first so that a successful switch raises
            // updateLanguageStrings through NotifyObservers. When SwitchLanguage returns false, no
            // notification arrives, so the strings are filled in directly instead. Without this,
            // the menus would stay empty.
            if (!ResourceMngr.SwitchLanguage(Properties.Settings.Default.Language))
            {
                updateLanguageStrings();
            }

            // Switch to mode from Settings
            SwitchAppMode(Properties.Settings.Default.AppMode);

            // Open File via Command Line?
            bool bOpenFile = false;
            string sString = "";

            // A ClickOnce launch passes the file through ActivationData, with the file at index 0.
            // A plain launch passes it through GetCommandLineArgs, where index 0 is the executable
            // itself, so the file is at index 1. This is why one branch needs one argument and the
            // other needs more than one.
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                string[] cmdLine = System.AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData;

                if (cmdLine != null && cmdLine.Count() >= 1)
                {
                    bOpenFile = true;
                    sString = cmdLine[0];
                }
            }
            else
            {
                string[] cmdLine = Environment.GetCommandLineArgs();

                if (cmdLine != null && cmdLine.Count() > 1)
                {
                    bOpenFile = true;
                    sString = cmdLine[1];
                }
            }

            if (bOpenFile)
            {
                // A plain path such as C:\x\a.obcfg is parsed as a file URI, and LocalPath turns
                // it back into a local path. A relative path is first resolved against the current directory.
                Uri uri;
                if (!Uri.TryCreate(sString, UriKind.Absolute, out uri))
                {
                    uri = new Uri(System.IO.Path.GetFullPath(sString));
                }
                if (uri != null)
                {
                    string sExtension = System.IO.Path.GetExtension(uri.AbsolutePath);                        
                    // An "obcfg" file forces MT1X00 mode and an "acm" file forces MT9083 mode. Any
                    // other extension is opened in the mode restored from Settings.
                    if (sExtension.EndsWith("obcfg", StringComparison.OrdinalIgnoreCase))
                    {
                        SwitchAppMode(AppMode.ModeMT1X00);
                    }
                    if (sExtension.EndsWith("acm", StringComparison.OrdinalIgnoreCase))
                    {
                        SwitchAppMode(AppMode.ModeMT9083);
                    }

                    if (m_appMode == AppMode.ModeMT9083)
                    {
                        m_MT9083Page.OpenFile(uri.LocalPath);
                    }
                    else
                    {
                        m_MT1X00Page.OpenFile(uri.LocalPath);
                    }
                }
            }
        }

#endregion
#region Events

        private void window_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        // The frame shows the current mode's page only: its journal (Backspace, Alt+Left) must not
        // bring back the other mode's page.
        private void mainWindowPage_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            e.Cancel = e.NavigationMode == NavigationMode.Back || e.NavigationMode == NavigationMode.Forward;
        }

        // Called when OBTEditor notification is raised (when item is selected)
        public void editor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            
            // Only the flag of the editor for the current mode is copied. A notification from the
            // other editor is read but leaves m_UnsavedChanges as it is.
            if (e.PropertyName == "UnsavedChanges")
            {
                if(m_appMode == AppMode.ModeMT9083)
                {
                    m_UnsavedChanges = otdrEditor.UnsavedChanges;
                }
                if(m_appMode == AppMode.ModeMT1X00)
                {
                    m_UnsavedChanges = obtEditor.UnsavedChanges;
                }

                // Enable Window Saving Flag
                updateWindowTitle();
            }
            if(e.PropertyName == "FileName")
            {
                updateWindowTitle();
            }
            // Command tree changes are forwarded to the MT1X00 page only while that mode is
            // active.
            if ( m_appMode == AppMode.ModeMT1X00 && e.PropertyName == "CommandTree"  )
            {
                m_MT1X00Page.commandTreeChanged();
            }
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling the dialog, or a save that fails, keeps the window open. Answering "No"
            // lets it close and the changes are lost.
            if (!saveUnsavedChanges())
            {
                e.Cancel = true;
            }
        }

        private void NewCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        private void OpenCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        private void SaveCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        private void HelpCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        #endregion
        #region Methods

        // Called when new language is selected
        private void updateLanguageStrings()
        {
            // Update Mode
            string sLanguage = Properties.Settings.Default.Language;
            // The OBT editor receives the language in its own format, converted from the culture
            // name kept in Settings.
            obtEditor.EditorLanguage = LanguageDataContext.fromSystemToEditorLanguage(sLanguage);

            // Update Window Titel
            updateWindowTitle();

            // Update Menu Items
            menuFile.Header = ResourceMngr.GetString("MenuFileStr");
            menuFileNew.Header = ResourceMngr.GetString("MenuFileNewStr");
            menuFileOpen.Header = ResourceMngr.GetString("MenuFileOpenStr");
            menuFileSave.Header = ResourceMngr.GetString("MenuFileSaveStr");
            menuFileSaveAs.Header = ResourceMngr.GetString("MenuFileSaveAsStr");
            menuFileSaveTo.Header = ResourceMngr.GetString("MenuFileSaveToStr");
            menuFileClose.Header = ResourceMngr.GetString("MenuFileCloseStr");

            menuSettings.Header = ResourceMngr.GetString("MenuSettingsStr");
            menuSettingsMode.Header = ResourceMngr.GetString("MenuSettingsAppModeStr");
            menuSettingsConnect.Header = ResourceMngr.GetString("MenuSettingsConnectStr");
            menuSettingsInstrument.Header = ResourceMngr.GetString("MenuSettingsInstrumentStr");
            menuSettingsSequence.Header = ResourceMngr.GetString("MenuSettingsSequenceStr");
            menuSettingsReport.Header = ResourceMngr.GetString("MenuSettingsReportStr");
            menuSettingsVariables.Header = ResourceMngr.GetString("MenuSettingsVariablesStr");
            menuSettingsLanguage.Header = ResourceMngr.GetString("MenuSettingsLanguageStr");

            menuHelp.Header = ResourceMngr.GetString("MenuHelpStr");
            menuHelpAbout.Header = ResourceMngr.GetString("MenuHelpAboutStr");

            // Update Icon Toolbar Properties
            buttonTextNew.Text = ResourceMngr.GetString("MenuFileNewStr");
            buttonTextOpen.Text = ResourceMngr.GetString("MenuFileOpenStr");
            buttonTextSave.Text = ResourceMngr.GetString("MenuFileSaveStr");
            buttonTextConnect.Text = ResourceMngr.GetString("MenuSettingsConnectStr");
            buttonTextInstrument.Text = ResourceMngr.GetString("MenuSettingsInstrumentStr");
            buttonTextSequence.Text = ResourceMngr.GetString("MenuSettingsSequenceStr");
            buttonTextReport.Text = ResourceMngr.GetString("MenuSettingsReportStr");
            buttonTextVariables.Text = ResourceMngr.GetString("MenuSettingsVariablesStr");       
        }

        // Helper method for Test data table removal
        public void RemoveCommand(object sender, RoutedEventArgs e)
        {
            m_MT1X00Page.RemoveCommand(sender, e);
        }

        private void updateWindowTitle()
        {
            string sTitle = ResourceMngr.GetString("ApplicationTitleStr");
            if (m_UnsavedChanges)
            {
                // Produces "Title (Unsaved)  - file". The marker ends in a space and the file name
                // part starts with one, so two spaces appear between them.
                sTitle += " (" + ResourceMngr.GetString("UnsavedStr") + ") ";
            }
            if(m_appMode == AppMode.ModeMT9083)
            {
                if (!otdrEditor.FileName.Equals(""))
                {
                    sTitle += " - " + otdrEditor.FileName;
                }
            } else
            {
                if (!obtEditor.FileName.Equals(""))
                {
                    sTitle += " - " + obtEditor.FileName;
                }
            }
            Title = sTitle;
        }

        /// <summary>
        /// Returns false, and leaves the mode and content unchanged, when the user cancels or the
        /// save fails. On success, the editor for the new mode is reset with New(), so any content
        /// that was not saved is discarded.
        /// </summary>
        public bool SwitchAppMode(string mode)
        {

            // Save unsaved changes
            if (!saveUnsavedChanges())
            {
                return false;
            }

            m_appMode = mode;
            // The mode menu reads its checked state from this data context, so it has to be kept
            // in step with m_appMode.
            AppModeDataContext dc_AppMode = (menuSettingsMode.DataContext as AppModeDataContext);
            dc_AppMode.AppMode = m_appMode;

            // Change Context
            if (m_appMode == AppMode.ModeMT9083)
            {
                otdrEditor.New();
                DataContext = otdrEditor;

                mainWindowPage.NavigationService.Navigate(m_MT9083Page);

                // MT9083 mode has no Save To, connection, sequence, report or variable settings,
                // so both the menu items and the toolbar buttons for them are hidden.
                menuFileSaveTo.Visibility = Visibility.Collapsed;
                menuSettingsConnect.Visibility = Visibility.Collapsed ;
                menuSettingsSequence.Visibility = Visibility.Collapsed;
                menuSettingsReport.Visibility = Visibility.Collapsed;
                menuSettingsVariables.Visibility = Visibility.Collapsed;

                buttonConnect.Visibility = Visibility.Collapsed;
                buttonSequence.Visibility = Visibility.Collapsed;
                buttonReport.Visibility = Visibility.Collapsed;
                buttonVariable.Visibility = Visibility.Collapsed;
            }
            else
            {
                obtEditor.New();
                DataContext = obtEditor;

                // if we enter the MT1X00 page we have to clear the command-detail-page before,
                //   or the final save icon stays greyed out even though changes have been done
                m_MT1X00Page.clearCommandDetail();

                mainWindowPage.NavigationService.Navigate(m_MT1X00Page);

                menuFileSaveTo.Visibility = Visibility.Visible;
                menuSettingsConnect.Visibility = Visibility.Visible;
                menuSettingsSequence.Visibility = Visibility.Visible;
                menuSettingsReport.Visibility = Visibility.Visible;
                menuSettingsVariables.Visibility = Visibility.Visible;

                buttonConnect.Visibility = Visibility.Visible;
                buttonSequence.Visibility = Visibility.Visible;
                buttonReport.Visibility = Visibility.Visible;
                buttonVariable.Visibility = Visibility.Visible;                
            }

            // Update Title
            updateWindowTitle();

            return true;
        }


        /// <summary>
        /// Returns true when nothing is pending, when the user saves successfully, or when the user
        /// answers "No". It returns false on Cancel or when the save fails, and callers must then
        /// abort what they were doing.
        /// </summary>
        private bool saveUnsavedChanges()
        {

            if (m_UnsavedChanges)
            {

                MessageBoxResult mb_result = MessageBox.Show(ResourceMngr.GetString("FileSaveQuestion"), Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                if(mb_result == MessageBoxResult.Yes)
                {
                    if (m_appMode == AppMode.ModeMT9083)
                    {
                        if (!m_MT9083Page.Save())
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!m_MT1X00Page.Save())
                        {
                            return false;
                        }
                    }
                }

                else if (mb_result == MessageBoxResult.Cancel)
                {
                    return false;
                }
            }

            return true;
        }


        #endregion
        #region ButtonEvents

        private void newButton_Click(object sender, RoutedEventArgs e)
        {
            // Save unsaved changes            
            if (!saveUnsavedChanges())
            {
                return;
            }
            // The flag is cleared here because the user has either saved or chosen to discard. The
            // page action that follows can set it again through the editor's PropertyChanged
            // event.
            m_UnsavedChanges = false;
            if (m_appMode == AppMode.ModeMT9083)
            {
                m_MT9083Page.newButton_Click(sender, e);
            }
            else
            {
                m_MT1X00Page.newButton_Click(sender, e);
            }
        }

        private void openButton_Click(object sender, RoutedEventArgs e)
        {
            // Save unsaved changes
            if (!saveUnsavedChanges())
            {
                return;
            }
            m_UnsavedChanges = false;
            if (m_appMode == AppMode.ModeMT9083)
            {
                m_MT9083Page.openButton_Click(sender, e);
            }
            else
            {
                m_MT1X00Page.openButton_Click(sender, e);
            }
            
        }

        private void saveButton_Click(object sender, RoutedEventArgs e)
        {
            if (m_appMode == AppMode.ModeMT9083)
            {
                m_MT9083Page.saveButton_Click(sender, e);
            }
            else
            {
                m_MT1X00Page.saveButton_Click(sender, e);
            }
        }

        private void saveAsButton_Click(object sender, RoutedEventArgs e)
        {
            if (m_appMode == AppMode.ModeMT9083)
            {
                m_MT9083Page.saveAsButton_Click(sender, e);
            }
            else
            {
                m_MT1X00Page.saveAsButton_Click(sender, e);
            }
        }

        private void saveToNMxButton_Click(object sender, RoutedEventArgs e)
        {
            // Save To exists only for MT1X00, and its menu item is hidden in the other mode. The
            // check guards the handler in case it is invoked anyway.
            if (m_appMode == AppMode.ModeMT1X00)
            {
                m_MT1X00Page.SaveToNMx();
            }
        }

        private void aboutButton_Click(object sender, RoutedEventArgs e)
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();

            // Each lookup takes element [0], so this throws if the assembly lacks any of these
            // five attributes.
            AssemblyTitleAttribute myAssemblyTitle = (AssemblyTitleAttribute)myAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0];
            AssemblyProductAttribute myAssemblyProduct = (AssemblyProductAttribute)myAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0];
            AssemblyCopyrightAttribute myAssemblyCopyright = (AssemblyCopyrightAttribute)myAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0];
            AssemblyCompanyAttribute myAssemblyCompany = (AssemblyCompanyAttribute)myAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)[0];
            AssemblyDescriptionAttribute myAssemblyDescription = (AssemblyDescriptionAttribute)myAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false)[0];

            StringBuilder result = new StringBuilder();
            result.Append(myAssemblyProduct.Product)
                    .Append("\n").Append(myAssemblyDescription.Description)
                    .Append("\n").Append(String.Format("Version {0}", myAssembly.GetName().Version.ToString()))
                    .Append("\n").Append(myAssemblyCopyright.Copyright.ToString())
                    .Append("\n").Append(myAssemblyCompany.Company);


            MessageBox.Show(result.ToString(), String.Format("About {0}", myAssemblyTitle.Title));
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public void connectButton_Click(object sender, RoutedEventArgs e)
        {
            animateSlideOut(m_ConnectionSettingsPage, buttonConnect);
        }

        public void instrumentButton_Click(object sender, RoutedEventArgs e)
        {
            if (m_appMode == AppMode.ModeMT9083)
            {
                // A new instrument page is created on every click, for both modes, so it always
                // reflects the current editor state. The other settings pages are created once and
                // reused.
                animateSlideOut(new MT9083InstrumentPage(otdrEditor), buttonInstrument);
            }
            else
            {
                // The temporary module values are initialised only when the panel is about to
                // open. The same click while the panel is shown closes it, and that must not
                // overwrite what was edited.
                if (bSlidePanelShown == false)
                {
                    obtEditor.ModuleManager.initTmpValues();
                }

                animateSlideOut(new InstrumentSettingsPage(obtEditor), buttonInstrument);
            }
        }

        public void settingsButton_Click(object sender, RoutedEventArgs e)
        {
            animateSlideOut(m_SequenceSettingsPage, buttonSequence);
        }

        public void reportSettingsButton_Click(object sender, RoutedEventArgs e)
        {
            animateSlideOut(m_ReportSettingsPage, buttonReport);
        }

        public void variableSettingsButton_Click(object sender, RoutedEventArgs e)
        {
            animateSlideOut(m_GlobalVariablePage, buttonVariable);
        }

        #endregion
        #region Slide Animation

        /// <summary>
        /// This method toggles the panel. When the panel is hidden it slides the page in; when it
        /// is shown it slides it out again, whichever page is passed. Only the button that opened
        /// the panel stays enabled, so in practice the same button closes it.
        /// </summary>
        private void animateSlideOut(Page page, Button button)
        {
            // Load page into frame and slide it out (animation)
            slideOutFrame.NavigationService.Navigate(page);

            // The panel is first parked above the view by the page height plus 3. A page with no
            // explicit Height is measured for it. For example, a page 200 high gives a top margin
            // of -203.
            double pageHeight = page.Height;
            if (double.IsNaN(pageHeight))
            {
                page.Measure(new Size(slideOutPanel.ActualWidth, double.PositiveInfinity));
                pageHeight = page.DesiredSize.Height;
            }
            slideOutPanel.Margin = new Thickness(0, -(pageHeight + 3), 0, 0);
            Duration duration = new Duration(TimeSpan.FromSeconds(0.5));

            ThicknessAnimation animation = new ThicknessAnimation();
            animation.Duration = duration;

            Storyboard storyboard = new Storyboard();
            storyboard.Duration = duration;
            storyboard.Children.Add(animation);
            Storyboard.SetTarget(animation, slideOutPanel);
            Storyboard.SetTargetProperty(animation, new PropertyPath("(Margin)"));
            // While the panel is open, the main menu and the page behind it are disabled. This
            // forces the user to close the panel before editing anything else.
            if (bSlidePanelShown)
            {
                bSlidePanelShown = false;

                // Reenable Main Window
                mainMenu.IsEnabled = true;
                mainWindowPage.IsEnabled = true;
                
                // Reenable Buttons
                enabeButtons(null);

                animation.DecelerationRatio = 0.9;
                animation.To = new Thickness(0, -(pageHeight + 3), 0, 0);
                animation.From = new Thickness(0, 0, 0, 0);
            }
            else
            {
                bSlidePanelShown = true;

                // Disable Main Window
                mainMenu.IsEnabled = false;
                mainWindowPage.IsEnabled = false;
                
                // Disable Buttons
                enabeButtons(button);

                animation.AccelerationRatio = 0.9;
                animation.To = new Thickness(0, 0, 0, 0);
                animation.From = new Thickness(0, -(pageHeight + 3), 0, 0);
            }
            storyboard.Begin();

        }

        /// <summary>
        /// Passing null re-enables every toolbar button. Passing a button disables New, Open, Save
        /// and every other settings button, leaving only the given button enabled so it can close
        /// the panel.
        /// </summary>
        private void enabeButtons(Button button)
        {
            if (button == null)
            {
                buttonNew.IsEnabled = true;
                buttonOpen.IsEnabled = true;
                buttonSave.IsEnabled = true;
                buttonConnect.IsEnabled = true;
                buttonInstrument.IsEnabled = true;
                buttonSequence.IsEnabled = true;
                buttonReport.IsEnabled = true;
                buttonVariable.IsEnabled = true;
            }
            else
            {
                buttonNew.IsEnabled = false;
                buttonOpen.IsEnabled = false;
                buttonSave.IsEnabled = false;
                buttonConnect.IsEnabled = (button == buttonConnect);
                buttonInstrument.IsEnabled = (button == buttonInstrument);
                buttonSequence.IsEnabled = (button == buttonSequence);
                buttonReport.IsEnabled = (button == buttonReport);
                buttonVariable.IsEnabled = (button == buttonVariable);                
            }
        }

        #endregion
        #region Copy & Paste

        private void on_KeyDown(object sender, KeyEventArgs e)
        {
            // The modifier test requires Control and nothing else, so Ctrl+Shift+C or Ctrl+Shift+V
            // is ignored. Copy and paste apply only in MT1X00 mode.
            if (e.Key == Key.C && (Keyboard.Modifiers == ModifierKeys.Control) && m_appMode == AppMode.ModeMT1X00)
            {
                m_MT1X00Page.CopyCommand(sender, e);
            }

            if ( e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control && m_appMode == AppMode.ModeMT1X00)
            {
                m_MT1X00Page.PasteCommand(sender, e);
            }
        }

        public void SwitchLanguageFromFile(string fileLanguage)
        {
            string systemLanguage = LanguageDataContext.fromEditorToSystemLanguage(fileLanguage);

            // The file's language is stored in Settings whenever it differs from the current
            // culture, even if the switch below then fails.
            if ((ResourceMngr.getCurrentCulture() != systemLanguage) )
            {
                Properties.Settings.Default.Language = systemLanguage;
                Properties.Settings.Default.Save();
                
            }

            // On a successful switch, the language menu selection is kept in the editor's format
            // while Settings keeps the culture name. The strings are then refreshed explicitly.
            if (ResourceMngr.SwitchLanguage(systemLanguage))
            {
                Properties.Settings.Default.Language = systemLanguage;
                Properties.Settings.Default.Save();
                (menuSettingsLanguage.DataContext as LanguageDataContext).Language = fileLanguage;
                updateLanguageStrings();
            }
        }

        


        #endregion

    }    
}
