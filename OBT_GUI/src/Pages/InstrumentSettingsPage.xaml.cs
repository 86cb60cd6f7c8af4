using System.Linq;
using System.Windows;
using System.Windows.Controls;
using OBTEditor;
using Translator;

namespace OBT_GUI.Pages
{
    /// <summary>
    /// Slide-out page over the scenario's module selection. MainWindow calls
    /// ModuleManager.initTmpValues() before opening it; the edited selection becomes the
    /// scenario's on Close when the instrument supports it.
    /// </summary>
    public partial class InstrumentSettingsPage : Page
    {
        public InstrumentSettingsPage(object editor)
        {
            DataContext = editor;
            InitializeComponent();
            ResourceMngr.NotifyObservers += new NotifyHandler(updateLanguageStrings);
            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            textBlockTitle.Text = ResourceMngr.GetString("InstrumentTitleStr");
            buttonClose.Content = ResourceMngr.GetString("CloseStr");
        }

        private void addButton_Click(object sender, RoutedEventArgs e)
        {
            Module module = availableList.SelectedItem as Module;
            if (module != null)
            {
                (DataContext as OBT).ModuleManager.TmpSelectedModules.Add(module);
            }
        }

        private void removeButton_Click(object sender, RoutedEventArgs e)
        {
            int index = selectedList.SelectedIndex;
            if (index >= 0)
            {
                (DataContext as OBT).ModuleManager.TmpSelectedModules.RemoveAt(index);
            }
        }

        /// <summary>
        /// A selection the instrument does not support keeps the page open for correction.
        /// </summary>
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            ModuleManager moduleManager = (DataContext as OBT).ModuleManager;
            // An unchanged selection is not applied again, so opening and closing changes nothing.
            if (!moduleManager.TmpSelectedModules.SequenceEqual(moduleManager.SelectedModules) && !moduleManager.applyTmpValues())
            {
                MessageBox.Show("The selected modules are not a supported configuration.", ResourceMngr.GetString("ErrorStr"));
                return;
            }
            ((MainWindow)System.Windows.Application.Current.MainWindow).instrumentButton_Click(sender, e);
        }
    }
}
