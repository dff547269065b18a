// Stand-in for Silverlight: input, media, data, browser and plug-in types, and namespaces src/ only names.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Silverlight;

namespace System.Windows.Input
{
    public class MouseEventArgs(double dX, double dY) : RoutedEventArgs
    {
        /// <summary>
        /// The position is the one given when the args were built; the element argument is ignored,
        /// whereas Silverlight measures relative to it.
        /// </summary>
        public Point GetPosition(FrameworkElement pRelativeTo) => new Point(dX, dY);
    }

    public class MouseButtonEventArgs(double dX, double dY) : MouseEventArgs(dX, dY) { }

    public class MouseWheelEventArgs(int iDelta) : RoutedEventArgs
    {
        public int Delta { get; } = iDelta;
        public bool Handled { get; set; }
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };
    }

    public class Brush { }

    public class SolidColorBrush(Color pColor) : Brush
    {
        public Color Color { get; } = pColor;
    }
}

namespace System.Windows.Data
{
    public class PagedCollectionView(IEnumerable pSource) : IEnumerable
    {
        private readonly List<object> _apItems = pSource.Cast<object>().ToList();

        public int PageIndex { get; private set; }

        public int PageSize
        {
            get;
            set
            {
                field = value;
                PageIndex = 0;
            }
        }

        public bool MoveToPage(int iPageIndex)
        {
            int iPageCount = PageSize == 0 ? 1 : (_apItems.Count + PageSize - 1) / PageSize;
            if (iPageIndex < 0 || iPageIndex >= iPageCount) { return false; }
            PageIndex = iPageIndex;
            return true;
        }

        public IEnumerator GetEnumerator() => (PageSize == 0 ? _apItems : _apItems.Skip(PageIndex * PageSize).Take(PageSize)).GetEnumerator();
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
        public static BrowserInformation BrowserInformation { get; } = new BrowserInformation();
        public static HtmlDocument Document { get; } = new HtmlDocument();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// Silverlight runs the JavaScript in the page; this stub only logs the code.
        /// </summary>
        public void Eval(string strCode) => PluginHost.Output.AppendLine("Eval: " + strCode);
        public void Navigate(Uri pNavigateToUri, string strTarget) => PluginHost.Output.AppendLine("Navigate: " + pNavigateToUri + " " + strTarget);
    }

    public class BrowserInformation
    {
        /// <summary>
        /// These report the host's own assembly and runtime, not a browser as Silverlight does.
        /// </summary>
        public string Name => typeof(PluginHost).Assembly.GetName().Name;
        public Version BrowserVersion => Environment.Version;
        public string Platform => Environment.OSVersion.Platform.ToString();
        public string UserAgent => Name + "/" + BrowserVersion + " (" + Platform + ")";
    }

    public class HtmlDocument
    {
        /// <summary>
        /// Silverlight gives the hosting page's address; here it is the folder of the loaded app
        /// file.
        /// </summary>
        public Uri DocumentUri => new Uri(PluginHost.Plugin.Source, ".");
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost(Uri pSource, IDictionary<string, string> pInitParams)
    {
        public Uri Source { get; } = pSource;
        public IDictionary<string, string> InitParams { get; } = pInitParams;
        public Content Content { get; } = new Content();
    }

    public class Content
    {
        public event EventHandler Resized;
        public event EventHandler Zoomed;
        public event EventHandler FullScreenChanged;

        public double ActualWidth
        {
            get;
            internal set
            {
                field = value;
                Resized?.Invoke(this, EventArgs.Empty);
            }
        } = 800;

        public double ActualHeight
        {
            get;
            internal set
            {
                field = value;
                Resized?.Invoke(this, EventArgs.Empty);
            }
        } = 600;

        public double ZoomFactor
        {
            get;
            internal set
            {
                field = value;
                Zoomed?.Invoke(this, EventArgs.Empty);
            }
        } = 1;

        public bool IsFullScreen
        {
            get;
            set
            {
                field = value;
                FullScreenChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

namespace System.Windows.Documents { public class TextElement { } }

namespace System.Windows.Ink { public class Stroke { } }

namespace System.Windows.Media.Animation { public class Storyboard { } }
