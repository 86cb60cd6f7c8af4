using System.Windows.Controls;
using OBTEditor;

namespace OBT_GUI.Commands.StopCommand
{
    /// <summary>
    /// Interaction logic for StopPage.xaml
    /// </summary>
    public partial class StopPage : Page
    {
        public StopPage(object model)
        {
            InitializeComponent();
            // The stop step has no fields to edit, so the page only holds the model for binding.
            this.DataContext = model;
        }
    }
}
