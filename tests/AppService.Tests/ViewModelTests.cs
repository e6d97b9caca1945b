/*
 * Checks ViewModelBase's notification switch, Refresh's empty property name, the defaults for
 * navigation and closing, and that its messenger is the injected one or else Messenger.Default.
 */
using System.Collections.Generic;
using AppService.VVM;
using TS.MvvmLight.Messaging;
using Xunit;

namespace AppService.Tests
{
    public class ViewModelTests
    {
        private class DemoViewModel : ViewModelBase
        {
            public DemoViewModel() { }

            public DemoViewModel(IMessenger messenger) : base(messenger) { }

            /// <summary>
            /// Exposes the protected MessengerInstance so the test can compare it.
            /// </summary>
            public IMessenger Messenger => MessengerInstance;
        }

        public ViewModelTests()
        {
            TestSetup.RegisterAppTypes();
        }

        [Fact]
        public void NotifiesOnlyWhileNotifyingAndRefreshNamesAllProperties()
        {
            var vm = new DemoViewModel();
            var names = new List<string>();
            vm.PropertyChanged += (s, e) => names.Add(e.PropertyName);

            vm.NotifyOfPropertyChange("Title");
            vm.IsNotifying = false;
            vm.NotifyOfPropertyChange("Hidden");
            vm.IsNotifying = true;
            vm.Refresh();

            // "Hidden" is missing because notifying was off then, and Refresh shows up as the
            // empty name.
            Assert.Equal(new[] { "Title", string.Empty }, names);
        }

        [Fact]
        public void DefaultsAllowClosingAndNavigationAndMessengerFallsBackToDefault()
        {
            Assert.True(new DemoViewModel().CanNavigation);

            // Starting at null lets the assertion tell a callback with true apart from no callback
            // at all.
            bool? allowed = null;
            new DemoViewModel().CanClose(b => allowed = b);
            Assert.True(allowed);

            // Without an injected messenger, the view model falls back to the shared
            // Messenger.Default instance.
            Assert.Same(Messenger.Default, new DemoViewModel().Messenger);
            var injected = new Messenger();
            Assert.Same(injected, new DemoViewModel(injected).Messenger);
        }
    }
}
