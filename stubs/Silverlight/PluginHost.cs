// Stand-in for the Silverlight plug-in on a web page: a console host that loads the app, raises
// Startup and Exit, plays the user's input lines and prints the screen.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Interop;

namespace Silverlight
{
    public static class PluginHost
    {
        internal static StringBuilder Output = new StringBuilder();
        internal static SilverlightHost Plugin;

        /// <summary>
        /// The outcome of the update check; no update and no error unless a test sets another.
        /// </summary>
        public static bool UpdateAvailable;
        public static Exception UpdateError;

        public static void Main(string[] astrArgs)
        {
            Console.Write(Start(astrArgs[0], astrArgs.Length > 1 ? astrArgs[1] : ""));
            string strLine;
            while ((strLine = Console.ReadLine()) != null)
            {
                Console.Write(Input(strLine));
            }
            Output.Clear();
            Run(() => Application.Current.RaiseExit());
            Console.Write(Output);
        }

        public static string Start(string strAppDll, string strInitParams)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Output.Clear();
            UpdateAvailable = false;
            UpdateError = null;
            Deployment.Current = new Deployment();
            string strPath = Path.GetFullPath(strAppDll);
            Plugin = new SilverlightHost(new Uri(strPath), (strInitParams ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)
                .Select(strParam => strParam.Split('=', 2)).ToDictionary(astrParam => astrParam[0].Trim(), astrParam => astrParam.Length > 1 ? astrParam[1] : ""));
            // Silverlight takes the entry class from the package's AppManifest; this host takes
            // the first Application subclass in the assembly.
            Type pAppType = Assembly.LoadFrom(strPath).GetTypes().First(pType => pType.IsSubclassOf(typeof(Application)));
            Run(() => Activator.CreateInstance(pAppType));
            Run(() => Application.Current.RaiseStartup());
            return Pass();
        }

        public static string Input(string strLine)
        {
            Output.Clear();
            Run(() => Play(strLine.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
            return Pass();
        }

        private static void Play(string[] astrWords)
        {
            object pTarget = astrWords.Length < 2 ? null : astrWords[0] == "Content" ? Plugin.Content
                : Find(Application.Current.Windows.LastOrDefault(), astrWords[0]) ?? Find(Application.Current.RootVisual, astrWords[0]);
            EventInfo pEvent = pTarget?.GetType().GetEvent(astrWords[1]);
            PropertyInfo pProperty = pTarget?.GetType().GetProperty(astrWords[1]);
            if (pEvent != null)
            {
                ConstructorInfo pConstructor = pEvent.EventHandlerType.GetMethod("Invoke").GetParameters()[1].ParameterType.GetConstructors()[0];
                object pArgs = pConstructor.Invoke(pConstructor.GetParameters()
                    .Select((pParameter, i) => XamlLoader.Convert(i + 2 < astrWords.Length ? astrWords[i + 2] : "0", pParameter.ParameterType)).ToArray());
                FieldInfo pHandlers = pEvent.DeclaringType.GetField(astrWords[1], BindingFlags.Instance | BindingFlags.NonPublic);
                ((Delegate)pHandlers.GetValue(pTarget))?.DynamicInvoke(pTarget, pArgs);
                (pTarget as FrameworkElement)?.Raised(astrWords[1]);
            }
            else if (pProperty != null)
            {
                pProperty.SetValue(pTarget, XamlLoader.Convert(string.Join(" ", astrWords.Skip(2)), pProperty.PropertyType));
            }
            else
            {
                Output.AppendLine("Unknown: " + string.Join(" ", astrWords));
            }
        }

        private static FrameworkElement Find(FrameworkElement pElement, string strName) =>
            pElement == null || pElement.Name == strName ? pElement : pElement.LogicalChildren.Select(pChild => Find(pChild, strName)).FirstOrDefault(pFound => pFound != null);

        private static void Run(Action pAction)
        {
            try
            {
                pAction();
            }
            catch (Exception ex)
            {
                while (ex is TargetInvocationException && ex.InnerException != null) { ex = ex.InnerException; }
                ApplicationUnhandledExceptionEventArgs pArgs = new ApplicationUnhandledExceptionEventArgs(ex);
                Application.Current?.RaiseUnhandledException(pArgs);
                // With Handled left false, Silverlight's plug-in reports the error to the page's
                // onError handler; this host writes it to the output.
                if (!pArgs.Handled) { Output.AppendLine("Unhandled: " + ex); }
            }
        }

        private static string Pass()
        {
            // Queued actions, including any queued while draining, run here between input lines
            // rather than on a live UI thread as in Silverlight.
            while (Deployment.Current.Dispatcher.Queue.Count > 0)
            {
                Run(Deployment.Current.Dispatcher.Queue.Dequeue());
            }
            Output.AppendLine("----");
            Print(Application.Current?.RootVisual, 0);
            Application.Current?.Windows.ForEach(pWindow => Print(pWindow, 0));
            return Output.ToString();
        }

        private static void Print(FrameworkElement pElement, int iDepth)
        {
            if (pElement == null) { return; }
            string strShows = pElement.Shows == null ? "" : ": " + string.Join(" / ", pElement.Shows.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
            Output.AppendLine(new string(' ', 2 * iDepth) + pElement.GetType().Name + (pElement.Name == null ? "" : " #" + pElement.Name) + strShows);
            foreach (FrameworkElement pChild in pElement.LogicalChildren)
            {
                Print(pChild, iDepth + 1);
            }
        }
    }
}
