using TS.MvvmLight.Ioc;

namespace AppService.Component.Components
{
    /// <summary>
    /// Static access to the IBugSplat registered in SimpleIoc.Default.
    /// </summary>
    public static class BugSplat
    {
        public static void InitBugSplat(ITSApplication app)
        {
            SimpleIoc.Default.GetInstance<IBugSplat>().InitBugSplat(app);
        }
    }
}
