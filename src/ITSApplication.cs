/*
 * Application hooks for type registration, custom configuration, exit on exception and
 * modified-file checks.
 */
using TS.MvvmLight.Ioc;

namespace AppService
{
    public interface ITSApplication
    {
        void RegisterRequiredTypes(ISimpleIoc ioc);

        AppConfig InitCustomConfig();

        void OnExceptionExitMessage(System.Exception ex);

        /// <summary>
        /// 当文件 被修改时调用
        /// </summary>
        void OnCheckFilesBeModified();
    }
}
