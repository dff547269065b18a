/*
 * Demo page with only the generated constructor; its content comes entirely from its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace QuasaRa.Samples
{
    public partial class CwlbDemoHyperlinkButton : UserControl
    {
        public CwlbDemoHyperlinkButton()
        {
            InitializeComponent();
        }
    }
}
