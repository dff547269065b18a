/*
 * Binds the page to itself to show live information about the Silverlight host, the browser, the
 * HTML document and the plug-in's init parameters. Most properties read their values straight from
 * Application.Current.Host or HtmlPage on each access. The host's Resized, FullScreenChanged and
 * Zoomed events are turned into PropertyChanged notifications, so bindings read the size, zoom and
 * full-screen values again. Two button handlers switch full-screen mode.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Windows.Interop;
using System.ComponentModel;

namespace QuasaRa.Samples
{
    public partial class CwlbDemoPlugInBrowser : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Starting with an empty delegate means PropertyChanged can be raised without a null check
        /// when there are no subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public CwlbDemoPlugInBrowser()
        {
            // DataContext is set before InitializeComponent, so bindings in the XAML resolve
            // against this page as soon as they are created.
            this.DataContext = this;

            InitializeComponent();

            Application.Current.Host.Content.Resized += new EventHandler(Content_Resized);
            Application.Current.Host.Content.FullScreenChanged += new EventHandler(Content_FullScreenChanged);
            Application.Current.Host.Content.Zoomed += new EventHandler(Content_Zoomed);
        }
        
        void Content_Zoomed(object sender, EventArgs e)
        {
            PropertyChanged(this, new PropertyChangedEventArgs("ContentZoomFactor"));
        }

        /// <summary>
        /// Full-screen mode also changes the content size, so both dimensions are reported together
        /// with the flag.
        /// </summary>
        void Content_FullScreenChanged(object sender, EventArgs e)
        {
            PropertyChanged(this, new PropertyChangedEventArgs("ContentActualHeight"));
            PropertyChanged(this, new PropertyChangedEventArgs("ContentActualWidth"));
            PropertyChanged(this, new PropertyChangedEventArgs("ContentIsFullScreen"));
        }

        void Content_Resized(object sender, EventArgs e)
        {
            PropertyChanged(this, new PropertyChangedEventArgs("ContentActualHeight"));
            PropertyChanged(this, new PropertyChangedEventArgs("ContentActualWidth"));
        }

        public SilverlightHost HostInfo
        {
            get
            {
                return Application.Current.Host;
            }
        }

        /// <summary>
        /// Writes one "key: value" line, ending in CRLF, for each init parameter. When there are no
        /// parameters, the fixed fallback text is returned in place of an empty string.
        /// </summary>
        private string GetInitParams()
        {
            StringBuilder sbRes = new StringBuilder();

            foreach (var pParam in Application.Current.Host.InitParams)
            {
                sbRes.AppendFormat("{0}: {1}\r\n", pParam.Key, pParam.Value);
            }

            if (sbRes.Length == 0) { return "Keine Parameter übergeben."; }
            return sbRes.ToString();
        }

        /// <summary>
        /// Computed again on every read. No change notification is raised for it.
        /// </summary>
        public string InitParams
        {
            get
            {
                return GetInitParams();
            }
        }

        public BrowserInformation BrowserInfo
        {
            get
            {
                return HtmlPage.BrowserInformation;
            }
        }

        public HtmlDocument DocumentInfo
        {
            get
            {
                return HtmlPage.Document;
            }
        }

        public double ContentActualHeight
        {
            get
            {
                return Application.Current.Host.Content.ActualHeight;
            }
        }

        public double ContentActualWidth
        {
            get
            {
                return Application.Current.Host.Content.ActualWidth;
            }
        }

        public double ContentZoomFactor
        {
            get
            {
                return Application.Current.Host.Content.ZoomFactor;
            }
        }

        public bool ContentIsFullScreen
        {
            get
            {
                return Application.Current.Host.Content.IsFullScreen;
            }
        }

        /// <summary>
        /// The platform only enters full screen when this runs in response to a user action such as
        /// a click.
        /// </summary>
        private void FullScreenOn(object sender, RoutedEventArgs e)
        {
            Application.Current.Host.Content.IsFullScreen = true;
        }

        private void FullScreenOff(object sender, RoutedEventArgs e)
        {
            Application.Current.Host.Content.IsFullScreen = false;
        }
    }
}
