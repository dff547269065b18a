/*
 * Main page that switches between the samples. Most handlers put a new demo control into the
 * _bdDemo border, which replaces the previous one and resets its state. Two handlers open child
 * windows instead. For the info dialog, a Closing handler reports which button the user pressed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace QuasaRa.Samples
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private void ShowDialog(object sender, MouseButtonEventArgs e)
        {
            CwlbDemoDialog pDemoDialog = new CwlbDemoDialog();
            
            // FromArgb takes alpha first, so an alpha of 25 out of 255 makes the overlay only
            // lightly tinted.
            pDemoDialog.OverlayBrush = new SolidColorBrush(Color.FromArgb(25, 0, 50, 50));
            // Hiding the close button means the dialog can only be closed by its OK or Cancel
            // buttons, which set DialogResult.
            pDemoDialog.HasCloseButton = false;
            pDemoDialog.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(DemoDialog_Closing);

            pDemoDialog.Show();
        }

        private void DemoDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A null DialogResult counts as false and is reported as Cancel.
            if (((CwlbDemoDialog)sender).DialogResult.GetValueOrDefault())
            {
                MessageBox.Show("Die Schaltfläche 'OK' wurde betätigt");
            }
            else
            {
                MessageBox.Show("Die Schaltfläche 'Abbrechen' wurde betätigt");
            }
        }

        private void ShowDemoAutoCompelteBox(object sender, MouseButtonEventArgs e)
        {
            _bdDemo.Child = new CwlbDemoAutoCompleteBox();
        }

        private void ShowDemoHyperLinkButton(object sender, MouseButtonEventArgs e)
        {
            _bdDemo.Child = new CwlbDemoHyperlinkButton();
        }

        private void ShowDemoMultiScaleImage(object sender, MouseButtonEventArgs e)
        {
            _bdDemo.Child = new CwlbDemoMultiScaleImage();
        }

        private void ShowDemoDataPager(object sender, MouseButtonEventArgs e)
        {
            _bdDemo.Child = new CwlbDemoDataPager();
        }

        private void ShowStyleTemplate(object sender, MouseButtonEventArgs e)
        {
            CwlbStyleDemo pDemo = new CwlbStyleDemo();
            pDemo.Show();
        }

        private void ShowPlugInAndBrowser(object sender, MouseButtonEventArgs e)
        {
            _bdDemo.Child = new CwlbDemoPlugInBrowser();
        }

        private void ShowUpdate(object sender, MouseButtonEventArgs e)
        {
            _bdDemo.Child = new CwlbDemoUpdateCheck();
        }
    }
}
