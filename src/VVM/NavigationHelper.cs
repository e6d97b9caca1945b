using System;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Controls;
using AppService.Core;

namespace AppService.VVM
{
    public static class NavigationHelper
    {
        /// <summary>
        /// DefaultNavigation.OnNavigated sets this on each completed navigation.
        /// </summary>
        public static IView CurrentView;

        public static void BrowseBack(string param, ContentControl parentFrame)
        {
            // The command runs on the UI thread, so callers may invoke this from any thread.
            Execute.OnUIThread(() =>
            {
                NavigationCommands.BrowseBack.Execute(param, parentFrame);
            });
        }

        public static void GoToPage(string param,ContentControl parentFrame)
        {
            Execute.OnUIThread(() =>
            {
                NavigationCommands.GoToPage.Execute(param, parentFrame);
            });
        }

        public static void Goto(Type viewType, ContentControl parentFrame)
        {
            // A null frame is ignored silently.
            if (parentFrame != null)
            {
                string viewUri = GetUriString(viewType);
                Execute.OnUIThread(() =>
                {
                    NavigationCommands.GoToPage.Execute(viewUri,parentFrame);
                });  
            }
        }

        public static void Back(Type viewType, ContentControl parentFrame)
        {
            if (parentFrame != null)
            {
                string viewUri = GetUriString(viewType);
                Execute.OnUIThread(() =>
                {
                    NavigationCommands.BrowseBack.Execute(viewUri, parentFrame);
                });
            }
        }

        private static string GetUriString(Type viewType)
        {
            var viewFullName = viewType.FullName;
            var assemblyName = viewType.Assembly.GetName().Name;
            // E.g. MyApp.Views.HomeView in assembly MyApp gives
            // "/MyApp;component/Views/HomeView.xaml". The namespace must mirror the folder path.
            // The assembly name must contain no dot, because dots become slashes before the name
            // is looked for. Only the leading name becomes the prefix, so folders and classes may
            // contain it too.
            var viewPath = viewFullName.Replace(".", "/");
            return (viewPath.StartsWith(assemblyName + "/") ? $@"/{assemblyName};component" + viewPath.Substring(assemblyName.Length) : viewPath) + ".xaml";
        }
    }
}
