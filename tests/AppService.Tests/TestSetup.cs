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
                SimpleIoc.Default.Register<ILog, NullLog>();
                SimpleIoc.Default.Register<AppConfig>(true);
            }
        }
    }

    public class NullLog : ILog
    {
        public void Info(string info) { }

        public void Warn(string format, params object[] args) { }

        public void Error(string msg) { }

        public void Error(Exception exception) { }

        public void Error(string msg, Exception exception) { }
    }
}
