using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace OBT_GUI.Applications.Utility
{
    /// <summary>
    /// Interaction logic for VipEditPage.xaml
    /// </summary>
    public partial class VipEditPage : UserControl
    {
        /// <summary>
        /// The model is the VIPEditor.VIP itself; every binding path below is a property of that
        /// editor.
        /// </summary>
        public VipEditPage(object model)
        {
            InitializeComponent();

            // Bind the data to the controls
            Binding binding;
            // Each list feeds its combo box one-way, while the paired selection binding below is
            // two-way so a choice is written back to the editor.
            binding = new Binding("VipProbeLists");
            binding.Mode = BindingMode.OneWay;
            this.comboBoxProbeModel.SetBinding(ItemsControl.ItemsSourceProperty, binding);

            binding = new Binding("VipProbeList");
            binding.Mode = BindingMode.TwoWay;
            this.comboBoxProbeModel.SetBinding(ComboBox.SelectedItemProperty, binding);

            binding = new Binding("VipTipLists");
            binding.Mode = BindingMode.OneWay;
            this.comboBoxTipType.SetBinding(ItemsControl.ItemsSourceProperty, binding);

            binding = new Binding("VipTipList");
            binding.Mode = BindingMode.TwoWay;
            this.comboBoxTipType.SetBinding(ComboBox.SelectedItemProperty, binding);

            binding = new Binding("VipProfiles");
            binding.Mode = BindingMode.OneWay;
            this.comboBoxProfile.SetBinding(ItemsControl.ItemsSourceProperty, binding);

            binding = new Binding("VipProfile");
            binding.Mode = BindingMode.TwoWay;
            this.comboBoxProfile.SetBinding(ComboBox.SelectedItemProperty, binding);

            binding = new Binding("VipAutoMeasurement");
            binding.Mode = BindingMode.TwoWay;
            this.checkBoxAutoMeasurement.SetBinding(CheckBox.IsCheckedProperty, binding);

            // The enabled state is driven by the editor, so the checkbox can be greyed out while
            // its checked value is still bound.
            binding = new Binding("VipAutoMeasurementEnabled");
            binding.Mode = BindingMode.OneWay;
            this.checkBoxAutoMeasurement.SetBinding(IsEnabledProperty, binding);

            binding = new Binding("VipAutoCapture");
            binding.Mode = BindingMode.TwoWay;
            this.checkBoxAutoCapture.SetBinding(CheckBox.IsCheckedProperty, binding);

            binding = new Binding("VipAutoCaptureEnabled");
            binding.Mode = BindingMode.OneWay;
            this.checkBoxAutoCapture.SetBinding(IsEnabledProperty, binding);

            // Bindings are created first and resolve when DataContext is set here, so the controls
            // fill in a single pass.
            DataContext = model;

            // Set up Translator interface
            Translator.ResourceMngr.NotifyObservers += new Translator.NotifyHandler(updateLanguageStrings);

            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            this.settingsSection.Text           = Translator.ResourceMngr.GetString("TestCriteriaStr");   
            this.textBlockProbeModel.Text       = Translator.ResourceMngr.GetString("ProbeModelStr");
            this.textBlockTipType.Text          = Translator.ResourceMngr.GetString("TipTypeStr");
            this.textBlockProfile.Text          = Translator.ResourceMngr.GetString("ProfileStr");
            this.checkBoxAutoMeasurement.Content = Translator.ResourceMngr.GetString("AutoMeasurementStr");
            this.checkBoxAutoCapture.Content    = Translator.ResourceMngr.GetString("AutoCaptureStr");
        }
    }
}
