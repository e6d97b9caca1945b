/*
 * Builds the example's UI in code. ShellView hosts a frame with hidden navigation chrome, sends
 * its Navigating, Navigated and NavigationFailed events to the handlers inherited from BaseView,
 * and opens HomeView. HomeView shows a greeting and a button whose click asks its view model to
 * switch language. HomeViewModel changes to the first loaded language whose name differs from the
 * current one.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using AppService.Component;
using AppService.Extensions;
using AppService.VVM;
using TS.MvvmLight.Ioc;

namespace AppService.Example
{
    /// <summary>
    /// Hosts the frame whose navigation pairs each view with its view model.
    /// </summary>
    public class ShellView : BaseView
    {
        public ShellView()
        {
            var frame = new Frame { NavigationUIVisibility = NavigationUIVisibility.Hidden };
            frame.Navigating += (s, e) => OnNavigating(s, e);
            frame.Navigated += (s, e) => OnNavigated(s, e);
            frame.NavigationFailed += (s, e) => OnNavigationFailed(s, e);
            Content = frame;
            // Navigating only after the three handlers are attached lets the first view pass
            // through them too.
            frame.Navigate(new HomeView());
        }
    }

    public class HomeView : BaseView
    {
        public HomeView()
        {
            var greeting = new TextBlock { FontSize = 20, Margin = new Thickness(20) };
            var appName = new DynamicAppNameResourceExtension("Greeting") { AppName = Component.Components.AppConfig.Name };
            greeting.SetValue(TextBlock.TextProperty, appName.ProvideValue(null));

            var switchButton = new Button { Margin = new Thickness(20, 0, 20, 20), Padding = new Thickness(8, 4, 8, 4) };
            // A resource reference makes the button text follow the resource when a language
            // change replaces it.
            switchButton.SetResourceReference(ContentProperty, "SwitchLanguage");
            // If ViewModel is null or not a HomeViewModel, the cast gives null and the click does
            // nothing.
            switchButton.Click += (s, e) => (ViewModel as HomeViewModel)?.SwitchLanguage();

            Content = new StackPanel { Children = { greeting, switchButton } };
        }
    }

    /// <summary>
    /// Found for HomeView by the suffix rule.
    /// </summary>
    public class HomeViewModel : ViewModelBase
    {
        public void SwitchLanguage()
        {
            var languages = SimpleIoc.Default.GetInstance<ILanguageService>();
            // With two languages this toggles between them; if only the current language is
            // loaded, First finds no match and throws InvalidOperationException.
            languages.ChangeLanguage(languages.Languages.First(l => l.Name != languages.CurrentInfo.Name).Name);
        }
    }
}
