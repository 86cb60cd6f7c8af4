using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace OBT_GUI.Applications.Utility
{
    /// <summary>
    /// Interaction logic for VIPEditPage.xaml
    /// </summary>
    public partial class VipEditPage : UserControl
    {
        /// <summary>
        /// Builds the probe, tip and profile bindings in code, so the property names used here must
        /// match the model handed in; a misspelt name fails silently at run time.
        /// </summary>
        public VipEditPage(object model)
        {
            InitializeComponent();

            // The lists are bound one-way and the selections two-way: choices in the combo boxes
            // write back to the model, while the lists themselves are only read.
            Binding probeListsBinding = new Binding("VipProbeLists");
            probeListsBinding.Mode = BindingMode.OneWay;
            comboBoxProbeModel.SetBinding(ComboBox.ItemsSourceProperty, probeListsBinding);

            Binding probeListBinding = new Binding("VipProbeList");
            probeListBinding.Mode = BindingMode.TwoWay;
            comboBoxProbeModel.SetBinding(ComboBox.SelectedItemProperty, probeListBinding);

            Binding tipListBinding = new Binding("VipTipLists");
            tipListBinding.Mode = BindingMode.OneWay;
            comboBoxTipType.SetBinding(ComboBox.ItemsSourceProperty, tipListBinding);

            Binding tiptBinding = new Binding("VipTipList");
            tiptBinding.Mode = BindingMode.TwoWay;
            comboBoxTipType.SetBinding(ComboBox.SelectedItemProperty, tiptBinding);

            Binding profileListBinding = new Binding("VipProfiles");
            profileListBinding.Mode = BindingMode.OneWay;
            comboBoxProfile.SetBinding(ComboBox.ItemsSourceProperty, profileListBinding);

            Binding profileBinding = new Binding("VipProfile");
            profileBinding.Mode = BindingMode.TwoWay;
            comboBoxProfile.SetBinding(ComboBox.SelectedItemProperty, profileBinding);

            Binding autoMeasurementBinding = new Binding("VipAutoMeasurement");
            autoMeasurementBinding.Mode = BindingMode.TwoWay;
            checkBoxAutoMeasurement.SetBinding(CheckBox.IsCheckedProperty, autoMeasurementBinding);

            // The enabled state of each check box follows a separate model property, so the model
            // decides when automatic measurement or capture may be changed.
            Binding autoMeasurementableBinding = new Binding("VipAutoMeasurementEnabled");
            autoMeasurementableBinding.Mode = BindingMode.OneWay;
            checkBoxAutoMeasurement.SetBinding(CheckBox.IsEnabledProperty, autoMeasurementableBinding);

            Binding autoCaptureBinding = new Binding("VipAutoCapture");
            autoCaptureBinding.Mode = BindingMode.TwoWay;
            checkBoxAutoCapture.SetBinding(CheckBox.IsCheckedProperty, autoCaptureBinding);

            Binding autoCaptureableBinding = new Binding("VipAutoCaptureEnabled");
            autoCaptureableBinding.Mode = BindingMode.OneWay;
            checkBoxAutoCapture.SetBinding(CheckBox.IsEnabledProperty, autoCaptureableBinding);

            // Bindings created before the DataContext is set resolve once it is assigned, so this
            // order works; every binding here resolves against this model.
            this.DataContext = model;
            
            // The handler stays subscribed for the life of the resource manager, which keeps this
            // page reachable and updating after it is no longer shown.
            Translator.ResourceMngr.NotifyObservers += updateLanguageStrings;
            updateLanguageStrings();
        }

        private void updateLanguageStrings()
        {
            settingsSection.Text = Translator.ResourceMngr.GetString("TestCriteriaStr");
            textBlockProbeModel.Text = Translator.ResourceMngr.GetString("ProbeModelStr");
            textBlockTipType.Text = Translator.ResourceMngr.GetString("TipTypeStr");
            textBlockProfile.Text = Translator.ResourceMngr.GetString("ProfileStr");
            checkBoxAutoMeasurement.Content = Translator.ResourceMngr.GetString("AutoMeasurementStr");
            checkBoxAutoCapture.Content = Translator.ResourceMngr.GetString("AutoCaptureStr");
        }
    }
}
