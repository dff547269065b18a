/*
 * Child window whose OK and Cancel buttons close it by setting DialogResult to true or false.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuasaRa.Samples
{
    public partial class CwlbStyleDemo : ChildWindow
    {
        public CwlbStyleDemo()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
