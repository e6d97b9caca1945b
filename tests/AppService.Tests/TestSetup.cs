using System;
using AppService;
using AppService.Component;
using TS.MvvmLight.Ioc;
using Xunit;

// The tests share SimpleIoc.Default and the registered AppConfig, as a program does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppService.Tests
{
    /// <summary>
    /// Registers what a program's TSApplication constructor and RegisterRequiredTypes would.
    /// </summary>
    internal static class TestSetup
    {
        public static void RegisterAppTypes()
        {
            if (!SimpleIoc.Default.IsRegistered<ILog>())
            {
                SimpleIoc.Default.Register<ILog, ListLog>();
                SimpleIoc.Default.Register<IBugSplat, DefaultBugSplat>();
                SimpleIoc.Default.Register<AppConfig>(true);
            }
        }
    }

    public class ListLog : ILog
    {
        public System.Collections.Generic.List<string> Lines { get; } = new System.Collections.Generic.List<string>();

        public void Info(string info) => Lines.Add(info);

        public void Warn(string format, params object[] args) => Lines.Add(string.Format(format, args));

        public void Error(string msg) => Lines.Add(msg);

        public void Error(Exception exception) => Lines.Add(exception?.ToString());

        public void Error(string msg, Exception exception) => Lines.Add(msg + exception);
    }
}
