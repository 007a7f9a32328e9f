using System.Windows;

namespace DistScreening
{
    /// <summary>
    /// Interaction logic for ResultPrint.xaml
    /// </summary>
    public partial class ResultPrint : Window
    {
        /// <summary>
        /// The constructor only loads the content defined in XAML.
        /// </summary>
        public ResultPrint()
        {
            InitializeComponent();
        }
    }
}
