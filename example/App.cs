/*
 * Starts the example WPF program: Main runs an App whose assembly attributes carry its name,
 * crash-report, analytics and language-registry settings. App answers the ITSApplication callbacks
 * by registering ConsoleLog as the ILog, showing a message box for a fatal exception and warning
 * through a fresh ConsoleLog when files were modified. On startup it initializes the language
 * service and opens a window holding ShellView, and on exit it releases the single mutex.
 * ConsoleLog writes each message to the console behind its level.
 */
using System;
using System.Windows;
using AppService;
using AppService.Component;
using TS.MvvmLight.Ioc;

[assembly: AppConfigurator("AppService Example", "Example")]
[assembly: BugsplatConfigurator("example_db", "AppServiceExample")]
[assembly: GAConfigurator("UA-000000-1")]
[assembly: LanguageConfigurator(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\AppServiceExample_is1")]

namespace AppService.Example
{
    public class App : TSApplication, ITSApplication
    {
        /// <summary>
        /// WPF windows and controls need a single-threaded apartment, so the entry point is marked
        /// STA.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            new App().Run();
        }

        public void RegisterRequiredTypes(ISimpleIoc ioc)
        {
            ioc.Register<ILog, ConsoleLog>();
        }

        public AppConfig InitCustomConfig()
        {
            return null;
        }

        public void OnExceptionExitMessage(Exception ex)
        {
            // The title comes from the static AppConfig facade, which reads the AppConfig
            // registered in SimpleIoc.Default; DefaultBugSplat calls this after writing its crash
            // report.
            MessageBox.Show(ex.Message, Component.Components.AppConfig.Name);
        }

        public void OnCheckFilesBeModified()
        {
            // Called before RegisterRequiredTypes, so no registered ILog exists yet.
            new ConsoleLog().Warn("The files of {0} were modified.", AppDomain.CurrentDomain.BaseDirectory);
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // The base startup runs first, and the language service and window are set up only
            // after it.
            base.OnStartup(e);
            SimpleIoc.Default.GetInstance<ILanguageService>().Init(null);
            new Window { Title = Component.Components.AppConfig.Name, Width = 480, Height = 240, Content = new ShellView() }.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // The mutex is released before the base exit handling runs.
            ReleaseSingleMutex();
            base.OnExit(e);
        }
    }

    public class ConsoleLog : ILog
    {
        public void Info(string info) => Console.WriteLine("INFO " + info);

        /// <summary>
        /// string.Format throws FormatException when the format names more placeholders than args
        /// supplies.
        /// </summary>
        public void Warn(string format, params object[] args) => Console.WriteLine("WARN " + string.Format(format, args));

        public void Error(string msg) => Console.WriteLine("ERROR " + msg);

        /// <summary>
        /// Concatenation uses the exception's ToString, so the type, message and stack trace all
        /// appear.
        /// </summary>
        public void Error(Exception exception) => Console.WriteLine("ERROR " + exception);

        public void Error(string msg, Exception exception) => Console.WriteLine("ERROR " + msg + " " + exception);
    }
}
