/*
 * Starts the platform's asynchronous check-and-download for application updates and reports the
 * outcome in a message box. The completion handler is added just before the call and removes
 * itself when the check finishes.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace QuasaRa.Samples
{
    public partial class CwlbDemoUpdateCheck : UserControl
    {
        public CwlbDemoUpdateCheck()
        {
            InitializeComponent();
        }


        private void ButtonUpdate_Clicked(object sender, RoutedEventArgs e)
        {
            // Without a network connection, no check is started and no handler is added.
            if (NetworkInterface.GetIsNetworkAvailable()) // User kann online oder offline sein
            {
                // Added on every click and removed again in the completion handler, so completed
                // checks leave no handler behind.
                Application.Current.CheckAndDownloadUpdateCompleted +=
                new CheckAndDownloadUpdateCompletedEventHandler(Current_CheckAndDownloadUpdateCompleted);

                Application.Current.CheckAndDownloadUpdateAsync();
            }
            else
            {
                MessageBox.Show("Es ist kein Netzwerkanschluss vorhanden. Die Prüfung nach Update kann somit nicht erfolgen.");
            }
        }

        private void Current_CheckAndDownloadUpdateCompleted(object sender, CheckAndDownloadUpdateCompletedEventArgs e)
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // one that was added.
            Application.Current.CheckAndDownloadUpdateCompleted -=
                new CheckAndDownloadUpdateCompletedEventHandler(Current_CheckAndDownloadUpdateCompleted);

            // The checks run in order: a downloaded update comes first, then an error meaning the
            // new version needs a newer runtime, then any other error, and finally the case with
            // no update.
            if (e.UpdateAvailable) // Update wurde heruntergeladen
            {
                MessageBox.Show("Es ist ein Update verfügbar. Sie müssen die Anwendung stoppen und neu starten um diesen zu aktivieren");
            }
            else if (e.Error != null && e.Error is PlatformNotSupportedException) 
            {
                MessageBox.Show("Es ist ein neuer Update verfügbar. Allerdings benötigt die neue Version auch eine neue Silverlight-Version. Sie können die neue Silverlightversion unter ... herunterladen."); 
            }
            else if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else
            {
                MessageBox.Show("Es ist kein Update verfügbar");
            }
        }
    }
}
