using AppService.VVM;
using TS.MvvmLight.Ioc;

namespace AppService.Component.Components
{
    /// <summary>
    /// Static access to the INavigation registered in SimpleIoc.Default.
    /// </summary>
    public static class Navigation
    {
        public static void OnNavigated(IView view)
        {
            SimpleIoc.Default.GetInstance<INavigation>().OnNavigated(view);
        }

        public static bool OnNavigating(IView view)
        {
            return SimpleIoc.Default.GetInstance<INavigation>().OnNavigating(view);
        }
    }
}
