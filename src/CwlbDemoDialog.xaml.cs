/*
 * Child window that shows the assembly's product name and version, and closes with a true or false
 * DialogResult that MainPage reads.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace QuasaRa.Samples
{
    public partial class CwlbDemoDialog : ChildWindow
    {
        public CwlbDemoDialog()
        {
            InitializeComponent();
        }

        private void Dialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Requires at least one AssemblyProductAttribute on the assembly, because indexing [0]
            // into an empty array would throw.
            _tbName.Text = ((AssemblyProductAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            _tbVersion.Text = new AssemblyName(Assembly.GetExecutingAssembly().FullName).Version.ToString();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // On a ChildWindow, setting DialogResult closes the window and raises Closing.
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
