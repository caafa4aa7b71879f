using System;
using System.Windows;
using ObsaTec.Views;

namespace ObsaTec
{
    public partial class App : Application
    {
        public App()
        {
            // Handlers are attached before InitializeComponent so none is missed.
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Setting RootVisual here is what makes MainPage appear.
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception using
            // a ChildWindow control.
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                e.Handled = true;
                // Deferred to the dispatcher so the dialog is built outside the failing call
                // stack.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportError(e); });
            }
        }

        private void ReportError(ApplicationUnhandledExceptionEventArgs e)
        {
            // Any failure while showing the dialog is swallowed so reporting cannot raise a second
            // unhandled error.
            try
            {
                // Message and stack trace are joined with no separator.
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;

                ErrorWindow errorWin = new ErrorWindow();
                errorWin.Content = errorMsg;
                errorWin.Show();
            }
            catch (Exception)
            {
            }
        }
    }
}
