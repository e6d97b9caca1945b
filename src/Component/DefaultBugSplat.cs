/*
 * InitBugSplat stores the application and hooks AppDomain's UnhandledException. After that, each
 * unhandled exception is logged through the ILog and written as a timestamped report when a logger
 * folder is set. It is then announced through HappendBugSplateEvent and handed last to the
 * application's OnExceptionExitMessage.
 */
using System;
using System.IO;
using TS.MvvmLight.Ioc;

namespace AppService.Component
{
    /// <summary>
    /// Reports unhandled exceptions. The BugSplat service can't be reached from here, so the
    /// report is written as a text file into the configured log folder instead of being posted.
    /// </summary>
    public class DefaultBugSplat : IBugSplat
    {
        protected ILog Logger;
        private ITSApplication _app;

        public event EventHandler HappendBugSplateEvent;

        public DefaultBugSplat()
        {
            // The ILog is resolved at construction, so one must be registered first: the example
            // registers ConsoleLog and the tests register NullLog.
            Logger = SimpleIoc.Default.GetInstance<ILog>();
        }

        public void InitBugSplat(ITSApplication app)
        {
            _app = app;
            // Removing before adding keeps repeated InitBugSplat calls from subscribing twice, so
            // one exception yields one report.
            AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        protected virtual void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception; then exception is null, yet the report
            // still includes the object's text.
            var exception = e.ExceptionObject as Exception;
            Logger.Error("Unhandled exception", exception);

            var folder = Components.AppConfig.Bugsplat_loggerFolder;
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
                var report = $"Database: {Components.AppConfig.Bugsplat_DataBase}{Environment.NewLine}" +
                             $"Name: {Components.AppConfig.Bugsplat_Name}{Environment.NewLine}" +
                             $"Version: {Components.AppConfig.Version}{Environment.NewLine}" +
                             e.ExceptionObject;
                // The name carries milliseconds, so two crashes in the same second still get
                // separate files.
                File.WriteAllText(Path.Combine(folder, $"crash_{DateTime.Now:yyyyMMdd_HHmmss_fff}.txt"), report);
            }

            HappendBugSplateEvent?.Invoke(this, EventArgs.Empty);
            // _app is null if InitBugSplat was never called, and then the application is not told.
            _app?.OnExceptionExitMessage(exception);
        }
    }
}
