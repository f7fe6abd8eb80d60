/*
 * Chooses which screen the plug-in shows from its startup parameters, and turns unhandled
 * exceptions into script errors in the hosting page. At startup the first init parameter value
 * selects either the color picker or the basket page. When no debugger is attached, an exception
 * not caught elsewhere is marked handled and reported through the browser's script engine.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;

namespace BRIVAVIO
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
            string sHTML = null;
            
            // Only the first value enumerated counts. With no parameters sHTML stays null and the
            // basket page is shown.
            foreach (string sChaine in e.InitParams.Values)
            {
                sHTML = sChaine;
                break;
            }

            if (sHTML=="PageChoixCouleur")
            {
                this.RootVisual = new SelectionCouleur();
            }
            else
            {
                this.RootVisual = new Page();
            }
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                e.Handled = true;
                // BeginInvoke queues the report on the dispatcher, so it runs after this handler
                // returns.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Escapes the text so it fits in the double-quoted JavaScript literal below.
                // Backslashes are doubled, double quotes become single quotes, and every kind of
                // line break becomes a literal \n.
                errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", @"\n").Replace("\n", @"\n").Replace("\r", @"\n");

                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight 2 Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
