// Stand-in for Silverlight: the application, its dispatcher and the base element of System.Windows.
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Silverlight;

namespace System.Windows
{
    public class Application
    {
        internal List<ChildWindow> Windows = new List<ChildWindow>();

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public SilverlightHost Host => PluginHost.Plugin;
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public event CheckAndDownloadUpdateCompletedEventHandler CheckAndDownloadUpdateCompleted;

        public FrameworkElement RootVisual
        {
            get;
            set
            {
                field = value;
                value.RaiseLoaded();
            }
        }

        public static void LoadComponent(object pComponent, Uri pResourceLocator) => XamlLoader.Load(pComponent, pResourceLocator);
        internal void RaiseStartup() => Startup?.Invoke(this, new StartupEventArgs());
        internal void RaiseExit() => Exit?.Invoke(this, EventArgs.Empty);
        internal void RaiseUnhandledException(ApplicationUnhandledExceptionEventArgs e) => UnhandledException?.Invoke(this, e);

        /// <summary>
        /// No origin server offers a newer package here: the check completes on the dispatcher's
        /// next pass with the outcome that the host holds.
        /// </summary>
        public void CheckAndDownloadUpdateAsync()
        {
            Deployment.Current.Dispatcher.BeginInvoke(() => CheckAndDownloadUpdateCompleted?.Invoke(this,
                new CheckAndDownloadUpdateCompletedEventArgs(PluginHost.UpdateAvailable, PluginHost.UpdateError)));
        }
    }

    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs(Exception pException) : EventArgs
    {
        public Exception ExceptionObject { get; } = pException;
        public bool Handled { get; set; }
    }

    public delegate void CheckAndDownloadUpdateCompletedEventHandler(object sender, CheckAndDownloadUpdateCompletedEventArgs e);

    public class CheckAndDownloadUpdateCompletedEventArgs(bool bUpdateAvailable, Exception pError) : EventArgs
    {
        public bool UpdateAvailable { get; } = bUpdateAvailable;
        public Exception Error { get; } = pError;
    }

    public class Deployment
    {
        public static Deployment Current { get; internal set; }
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Dispatcher
    {
        internal Queue<Action> Queue = new Queue<Action>();

        /// <summary>
        /// Silverlight runs the action on the UI thread by itself; this stub only queues it, and
        /// the host drains the queue after each start or input line.
        /// </summary>
        public void BeginInvoke(Action pAction) => Queue.Enqueue(pAction);
    }

    public static class MessageBox
    {
        /// <summary>
        /// Silverlight shows a modal message box; this stub only appends the text to the host's
        /// output.
        /// </summary>
        public static void Show(string strMessageBoxText) => PluginHost.Output.AppendLine("MessageBox: " + strMessageBoxText);
    }

    public struct Point(double dX, double dY)
    {
        public double X { get; set; } = dX;
        public double Y { get; set; } = dY;
    }

    public class RoutedEventArgs : EventArgs { }

    public class FrameworkElement
    {
        internal Dictionary<string, object> NameScope;

        public string Name { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        /// <summary>
        /// Silverlight computes ActualWidth from layout; here it is simply the Width that was set.
        /// </summary>
        public double ActualWidth => Width;
        public FrameworkElement Parent { get; internal set; }

        public object DataContext
        {
            get => field ?? Parent?.DataContext;
            set;
        }

        public event EventHandler<RoutedEventArgs> Loaded;
        public event EventHandler<MouseButtonEventArgs> MouseLeftButtonDown;
        public event EventHandler<MouseButtonEventArgs> MouseLeftButtonUp;
        public event EventHandler<MouseEventArgs> MouseMove;
        public event EventHandler<MouseWheelEventArgs> MouseWheel;

        internal virtual IEnumerable<FrameworkElement> LogicalChildren => new FrameworkElement[0];

        // What the element shows on the host's screen, or null.
        internal virtual string Shows => null;

        public object FindName(string strName) => NameScope?.GetValueOrDefault(strName);
        /// <summary>
        /// Both do nothing here, and CaptureMouse returns no bool, whereas Silverlight's captures
        /// the mouse and reports success.
        /// </summary>
        public void CaptureMouse() { }
        public void ReleaseMouseCapture() { }
        internal virtual void AddChild(FrameworkElement pChild) => throw new NotSupportedException(GetType().Name + " has no content");

        internal virtual void Raised(string strEvent) { }

        internal void RaiseLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
            foreach (FrameworkElement pChild in LogicalChildren)
            {
                pChild.RaiseLoaded();
            }
        }
    }
}
