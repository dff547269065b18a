/*
 * Hosts the sample app: on startup it shows MainPage as the root visual, and when no debugger is
 * attached it marks unhandled exceptions as handled and reports them to the hosting web page.
 */
using System;
using System.Windows;

namespace QuasaRa.Samples
{
    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// With a debugger attached, the exception stays unhandled so the debugger can break on it.
        /// </summary>
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                e.Handled = true;

                // The report is queued on the dispatcher, so it runs after this handler returns.
                Deployment.Current.Dispatcher.BeginInvoke(delegate
                    {
                        this.ReportErrorToDOM(e);
                    });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string strErrorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and CRLF becomes a literal backslash-n, so
                // the text can sit inside the double-quoted JavaScript string below.
                strErrorMsg = strErrorMsg.Replace('"', '\'').Replace("\r\n", "\\n");

                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + strErrorMsg + "\");");
            }
            catch (Exception) { }
        }
    }
}
