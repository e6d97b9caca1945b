/*
 * WPF application base that registers default services in SimpleIoc. For applications implementing
 * ITSApplication, OnStartup runs a fixed sequence before the normal WPF startup. It lets the app
 * register its own types, then fills the static configuration from assembly attributes and from
 * the app's custom config. It then initializes crash reporting, the language key and the
 * dispatcher helper, and finally enforces a single running instance through a named mutex held in
 * a static field.
 */
using AppService.Component;
using AppService.Component.Components;
using AppService.Core;
using AppService.VVM;
using System;
using System.Reflection;
using System.Threading;
using System.Windows;
using TS.Common.Helper;
using TS.MvvmLight.Ioc;
using TS.MvvmLight.Messaging;

namespace AppService
{
    public class TSApplication : Application
    {
        private static Mutex _mutex = null;
        protected ILog Logger = null;

        public TSApplication()
        {
            SimpleIoc.Default.Register<ILanguageService, LanguageService>();
            SimpleIoc.Default.Register<IBugSplat, DefaultBugSplat>();
            SimpleIoc.Default.Register<INavigation, DefaultNavigation>();
            SimpleIoc.Default.Register<IMessenger, Messenger>();
            SimpleIoc.Default.Register<AppConfig>(true);
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            var wpfApp = this as ITSApplication;

            if (wpfApp != null)
            {
                if (SecurityCheckCLR.SecurityCheckCLR.Instance().CheckFilesBeModified())
                {
                    wpfApp.OnCheckFilesBeModified();
                }

                // Must run before the next line, since ILog is not among the types registered in
                // the constructor.
                wpfApp.RegisterRequiredTypes(SimpleIoc.Default);

                Logger = SimpleIoc.Default.GetInstance<ILog>();

                // The returned attributes are discarded; the calls exist for the attribute
                // constructors, which write into the static configuration.
                Attribute.GetCustomAttribute(Assembly.GetEntryAssembly(), typeof(AppConfiguratorAttribute));
                Attribute.GetCustomAttribute(Assembly.GetEntryAssembly(), typeof(BugsplatConfiguratorAttribute));
                Attribute.GetCustomAttribute(Assembly.GetEntryAssembly(), typeof(GAConfiguratorAttribute));
                Attribute.GetCustomAttribute(Assembly.GetEntryAssembly(), typeof(LanguageConfiguratorAttribute));


                // A non-null custom config replaces all ten static settings, including those the
                // attributes set, even with null values.
                var config = wpfApp.InitCustomConfig();
                if (config != null)
                {
                    Component.Components.AppConfig.Brand = config.Brand;
                    Component.Components.AppConfig.Bugsplat_DataBase = config.Bugsplat_DataBase;
                    Component.Components.AppConfig.Bugsplat_loggerFolder = config.Bugsplat_loggerFolder;
                    Component.Components.AppConfig.Bugsplat_Name = config.Bugsplat_Name;
                    Component.Components.AppConfig.BuildTime = config.BuildTime;
                    Component.Components.AppConfig.GA_Id = config.GA_Id;
                    Component.Components.AppConfig.Language_Register = config.Language_Register;
                    Component.Components.AppConfig.Name = config.Name;
                    Component.Components.AppConfig.Site = config.Site;
                    Component.Components.AppConfig.Version = config.Version;
                }
                

                BugSplat.InitBugSplat(wpfApp);

                LanSer.SetLanguageRegisterKey(Component.Components.AppConfig.Language_Register);

                Execute.InitializeWithDispatcher();

                // The name joins the configured site and the entry module file name, e.g.
                // "demo_App.exe", so it depends on Site having been set above.
                _mutex = new Mutex(true, $"{Component.Components.AppConfig.Site}_{Assembly.GetEntryAssembly().ManifestModule.Name}");

                // A first argument of "Restart" skips the single-instance check, so a new process
                // can start while the old one may still hold the mutex.
                if (e.Args != null && e.Args.Length > 0
                                   && e.Args[0] == "Restart")
                {
                    //no operation
                }
                else
                {
                    // A zero timeout only tests the mutex. If another process owns it, the running
                    // instance is handed to MultProcessHelper and this process exits before
                    // base.OnStartup runs.
                    if (!_mutex.WaitOne(0, false))
                    {
                        MultProcessHelper.HandleRunningInstance(MultProcessHelper.RunningInstance());
                        Environment.Exit(0);//终止程序
                    }
                }
            }

            base.OnStartup(e);
        }

        protected void ReleaseSingleMutex()
        {
            if (_mutex != null)
            {
                _mutex.Dispose();
                _mutex = null;
            }
        }
    }
}
