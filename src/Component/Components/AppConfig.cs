/*
 * Exposes each setting of the AppConfig registered in SimpleIoc.Default as a static property, so
 * DefaultBugSplat and the example App can read and write the shared instance without resolving it.
 * Nothing is cached here: every get and set resolves the instance again, so the registration must
 * exist before the first access.
 */
using TS.MvvmLight.Ioc;

namespace AppService.Component.Components
{
    /// <summary>
    /// Static access to the AppService.AppConfig instance registered in SimpleIoc.Default.
    /// </summary>
    public static class AppConfig
    {
        /// <summary>
        /// Resolved on each access, so the value reflects whatever SimpleIoc.Default holds at that
        /// moment.
        /// </summary>
        private static AppService.AppConfig Instance => SimpleIoc.Default.GetInstance<AppService.AppConfig>();

        /// <summary>
        /// Setters write through to the shared instance, so a change is seen by every later reader.
        /// </summary>
        public static string Name { get => Instance.Name; set => Instance.Name = value; }
        public static string Brand { get => Instance.Brand; set => Instance.Brand = value; }
        public static string Bugsplat_Name { get => Instance.Bugsplat_Name; set => Instance.Bugsplat_Name = value; }
        public static System.Version Version { get => Instance.Version; set => Instance.Version = value; }
        public static string Site { get => Instance.Site; set => Instance.Site = value; }
        public static string BuildTime { get => Instance.BuildTime; set => Instance.BuildTime = value; }
        public static string Bugsplat_DataBase { get => Instance.Bugsplat_DataBase; set => Instance.Bugsplat_DataBase = value; }
        public static string Bugsplat_loggerFolder { get => Instance.Bugsplat_loggerFolder; set => Instance.Bugsplat_loggerFolder = value; }
        public static string GA_Id { get => Instance.GA_Id; set => Instance.GA_Id = value; }
        public static string Language_Register { get => Instance.Language_Register; set => Instance.Language_Register = value; }
    }
}
