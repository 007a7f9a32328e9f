/*
 * Hosts the results grid and passes its close button to the owning window through closeAction,
 * which Results sets. While closeAction is unset, the button does nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DistScreening
{
    /// <summary>
    /// Interaction logic for ResultUserControl.xaml
    /// </summary>
    public partial class ResultUserControl : UserControl
    {
        public Action closeAction;
        public ResultUserControl()
        {
            InitializeComponent();
        }

        private void btnCount_Click(object sender, RoutedEventArgs e)
        {
            closeAction?.Invoke();
        }
    }
}
