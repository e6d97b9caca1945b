/*
 * Pairs views with view models by naming convention and drives their lifecycle as a frame
 * navigates. GetViewModel finds or creates the view model. OnNavigated attaches and activates it
 * and publishes the view to NavigationHelper. OnNavigating asks the view model whether leaving is
 * allowed.
 */
using System;
using System.Linq;
using System.Reflection;
using AppService.Component;
using AppService.Component.Components;
using AppService.Core;
using TS.MvvmLight.Ioc;
using TS.MvvmLight.Messaging;

namespace AppService.VVM
{
    public class DefaultNavigation : INavigation
    {
        private IView _currentView;
        protected ILog Logger;
        private string _viewSuffix = "View";
        private string _viewModelSuffix = "ViewModel";

        public DefaultNavigation()
        {
            Logger = SimpleIoc.Default.GetInstance<ILog>();
        }

        public void SetVVMAssociationRule(string viewSuffix, string viewModelSuffix)
        {
            // If either suffix is empty, both keep their current values, which default to View and
            // ViewModel.
            if (string.IsNullOrEmpty(viewSuffix) || string.IsNullOrEmpty(viewModelSuffix))
            {
                return;
            }

            this._viewSuffix = viewSuffix;
            this._viewModelSuffix = viewModelSuffix;
        }

        public IViewModel GetViewModel(IView view)
        {
            try
            {
                // An attached view model is returned first, so repeated calls for a shown view
                // return the same instance; otherwise each call creates a new one.
                if (view.ViewModel is IViewModel attached)
                {
                    return attached;
                }

                // Replace changes every occurrence, e.g. HomeView gives HomeViewModel, but
                // ViewerView gives ViewModelerViewModel. Only types in the view's own assembly are
                // searched.
                var viewModelName = view.GetType().Name.Replace(_viewSuffix, _viewModelSuffix);
                var candidates = view.GetType().Assembly.DefinedTypes.Where(vm => vm.Name == viewModelName).ToList();

                TypeInfo viewModelType = null;
                if (candidates.Count > 1)
                {
                    // Types sharing the short name are told apart by the full name with the same
                    // replacement, e.g. App.Views.HomeView gives App.ViewModels.HomeViewModel. If
                    // no full name matches, the result is null.
                    var viewModelFullName = view.GetType().FullName.Replace(_viewSuffix, _viewModelSuffix);
                    viewModelType = candidates.FirstOrDefault(p => p.FullName == viewModelFullName);
                }
                else
                {
                    viewModelType = candidates.FirstOrDefault();
                }

                if (viewModelType != null)
                {
                    // Needs a public parameterless constructor; without one, the last catch logs
                    // the exception and rethrows it.
                    return Activator.CreateInstance(viewModelType.AsType()) as IViewModel;
                }
            }
            catch (TargetInvocationException targetInv)
            {
                // If the view model constructor throws, the error is logged and the method returns
                // null instead of rethrowing.
                Logger.Error(targetInv.InnerException ?? targetInv);
            }
            catch (ReflectionTypeLoadException typeEx)
            {
                if (typeEx.LoaderExceptions != null)
                {
                    foreach (var loaderException in typeEx.LoaderExceptions)
                    {
                        Logger.Error(loaderException);
                    }
                }

                throw;
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
                throw;
            }

            return null;
        }

        public void OnNavigated(IView view)
        {
            var oldView = _currentView;
            _currentView = view;
            var currentViewModel = GetViewModel(view);

            _currentView.ViewModel = currentViewModel;
            NavigationHelper.CurrentView = _currentView;
            // Replaces any handler set earlier, so only the current view model gets OnViewLoaded
            // when BaseView raises the event.
            _currentView.ViewLoadEvent = (sender, e) =>
            {
                currentViewModel?.OnViewLoaded(view);
            };
            // The new view model is activated before the old one is deactivated. A view shown
            // again is not its own old view, so it stays active.
            if (_currentView.ViewModel != null)
            {
                currentViewModel.OnActivate();
            }

            if (oldView != null && oldView != view && oldView.ViewModel is IViewModel vm)
            {
                vm.OnDeactivate();
            }
        }

        public bool OnNavigating(IView view)
        {
            if (view != null)
            {
                // For a view without an attached view model, this creates a new instance and reads
                // its initial CanNavigation.
                var vm = GetViewModel(view);

                if (vm != null)
                {
                    return vm.CanNavigation;
                }
            }

            // Null views and views with no matching view model never block navigation.
            return true;
        }

        public void OnNavigationFailed(Exception error)
        {
            Logger.Error(error);
        }
    }
}
