/*
 * Creates the Silverlight application, shows MainPage as the root visual, and handles unhandled
 * exceptions. When no debugger is attached, it marks each unhandled exception as handled and
 * passes its message and stack trace to the hosting web page as a JavaScript error.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Browser;

namespace FreeGoo.Silverlight.Demo
{
    public partial class App : Application
    {
        public App()
        {
            Startup += Application_Startup;
            Exit += Application_Exit;
            UnhandledException += Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception
            // to the hosting web page.
            if (!Debugger.IsAttached)
            {
                // Setting Handled keeps the application running, and the report to the page is
                // queued on the dispatcher rather than sent inside the handler.
                e.Handled = true;
                Deployment.Current.Dispatcher.BeginInvoke(() => ReportErrorToDOM(e));
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and CRLF becomes a literal \n so the text can
                // sit inside the double-quoted JavaScript string literal built below.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                // Eval runs the script in the page, which raises a browser-side error; any
                // exception thrown while reporting is swallowed.
                HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
