/*
 * Drives DefaultBugSplat's crash handling directly, through a subclass that calls the protected
 * OnUnhandledException. It checks that one report lands in a fresh temporary folder holding the
 * configured names and the exception text, that the event fires, and that the application receives
 * the same exception.
 */
using System;
using System.IO;
using AppService.Component;
using TS.MvvmLight.Ioc;
using Xunit;

namespace AppService.Tests
{
    public class BugSplatTests
    {
        private class CrashingApp : ITSApplication
        {
            public Exception ExitException;

            public void RegisterRequiredTypes(ISimpleIoc ioc) { }

            public AppConfig InitCustomConfig() => null;

            public void OnExceptionExitMessage(Exception ex) => ExitException = ex;

            public void OnCheckFilesBeModified() { }
        }

        private class DrivenBugSplat : DefaultBugSplat
        {
            /// <summary>
            /// Calling the handler directly avoids throwing a real unhandled exception in the test
            /// process.
            /// </summary>
            public void Crash(Exception ex) => OnUnhandledException(this, new UnhandledExceptionEventArgs(ex, true));
        }

        [Fact]
        public void CrashIsReportedToTheLogFolderAndTheApp()
        {
            // ILog must be registered before DrivenBugSplat's constructor resolves it.
            TestSetup.RegisterAppTypes();
            var config = SimpleIoc.Default.GetInstance<AppConfig>();
            // The GUID folder does not exist yet, so the handler must create it and Single sees
            // only this report.
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            config.Bugsplat_DataBase = "crash_db";
            config.Bugsplat_Name = "CrashApp";
            config.Bugsplat_loggerFolder = folder;

            var app = new CrashingApp();
            var bugSplat = new DrivenBugSplat();
            var raised = false;
            bugSplat.HappendBugSplateEvent += (s, e) => raised = true;
            bugSplat.InitBugSplat(app);
            var crash = new InvalidOperationException("boom");

            try
            {
                bugSplat.Crash(crash);

                var report = File.ReadAllText(Assert.Single(Directory.GetFiles(folder)));
                Assert.Contains("crash_db", report);
                Assert.Contains("CrashApp", report);
                Assert.Contains("boom", report);
                Assert.True(raised);
                // Same checks identity: the application gets the very exception object that
                // crashed.
                Assert.Same(crash, app.ExitException);
            }
            finally
            {
                // The folder stays set in the shared config for later tests; only the folder
                // itself is deleted.
                Directory.Delete(folder, true);
            }
        }
    }
}
