/*
 * Shows a ResultsVM modally. The window binds to the view model, the embedded control's grid binds
 * to its pupil collection, and either close button closes the window.
 */
using System.Windows;
using System.Windows.Controls;

namespace DistScreening
{
    /// <summary>
    /// Interaction logic for Results.xaml
    /// </summary>
    public partial class Results : Window
    {
        ResultsVM _vm;
        public Results(ResultsVM vm)
        {
            InitializeComponent();
            _vm = vm;
            this.DataContext = vm;
            ucResult.dataGridPupils.DataContext = vm.Pupils;
            ucResult.closeAction = () =>
            {
                Close();
            };
        }

        private void btnCount_Click(object sender, RoutedEventArgs e)
        {
            Close();


        }
    }
}
