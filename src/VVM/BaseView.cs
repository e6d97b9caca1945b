/*
 * User control base for navigable views. It tracks the ContentControl that hosts it and forwards
 * that frame's navigation events to Navigation. When loaded, it sets its ViewModel as DataContext
 * and raises ViewLoadEvent. It also passes window closing on to the view model.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using AppService.Component;
using AppService.Component.Components;
using TS.MvvmLight.Ioc;
using AppService.Core;
using AppService.VVM.Interface;

namespace AppService.VVM
{
    public class BaseView : UserControl,IView,IDisposable,IWindowClosing
    {
        private ContentControl _frame;

        public object ViewModel { get; set; }

        /// <summary>
        /// Each access creates a new delegate bound to the virtual handler, so overrides in derived
        /// views are the ones invoked.
        /// </summary>
        public EventHandler OnNavigated => new EventHandler(OnViewNavigated);

        public EventHandler OnNavigating => new EventHandler(OnViewNavigating);

        public EventHandler OnNavigationFailed => new EventHandler(OnViewNavigationFailed);

        public ContentControl NavigationFrame
        {
            get
            {
                return _frame;
            }
            set
            {
                // Only the first assignment takes effect; later values, including null, are
                // ignored.
                if (_frame == null)
                {
                    _frame = value;
                }
            }
        }

        public EventHandler ViewLoadEvent { get; set; }
        private ILog Logger;

        public BaseView()
        {
            if (!Execute.InDesignMode)
            {
                Logger = SimpleIoc.Default.GetInstance<ILog>();
            }

            //Loaded-事件抢占
            this.Loaded -= BaseView_Loaded;
            this.Loaded += BaseView_Loaded;
        }

        protected virtual void OnViewNavigated(object sender, EventArgs args)
        {
            if (_frame != null)
            {
                if (_frame.Content is IView view)
                {
                    // Passes this frame to the newly shown view before Navigation processes that
                    // view.
                    view.NavigationFrame = _frame;
                    Navigation.OnNavigated(view);
                }
                else
                {
                    // Content that is not an IView is only logged and gets no view model.
                    Logger.Error(new NotImplementedException($"The {_frame.Content} not implemented IView interface"));
                }
            }
        }

        protected virtual void OnViewNavigating(object sender, EventArgs args)
        {
            if (_frame != null)
            {
                // A view model that refuses (CanNavigation false) cancels leaving its view.
                if (_frame.Content is IView view && !Navigation.OnNavigating(view) && args is CancelEventArgs cancelArgs)
                {
                    cancelArgs.Cancel = true;
                }
            }
            else
            {
                // Until a frame is known, the first navigating event adopts its sender as the
                // frame, provided the sender is a ContentControl.
                _frame = sender as ContentControl;
            }
        }

        protected virtual void OnViewNavigationFailed(object sender, EventArgs args)
        {

        }

        private void BaseView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Runs on every Loaded. ViewModel is assigned by DefaultNavigation.OnNavigated, so it
            // is bound here rather than in the constructor. ViewLoadEvent then leads to the view
            // model's OnViewLoaded.
            DataContext = ViewModel;
            ViewLoadEvent?.Invoke(this, EventArgs.Empty);
        }

        public string GetRDString(string rdKey)
        {
            return LanSer.GetString(rdKey,this);
        }

        public event RoutedEventHandler ModuleComplete
        {
            add { AddHandler(ModuleCompleteEvent, value); }
            remove { RemoveHandler(ModuleCompleteEvent, value); }
        }

        /// <summary>
        /// Bubbling routed event; the ModuleComplete CLR event above only adds and removes handlers
        /// for it on this element.
        /// </summary>
        public static readonly RoutedEvent ModuleCompleteEvent = EventManager.RegisterRoutedEvent("ModuleComplete",
            RoutingStrategy.Bubble, typeof(RoutedEventArgs), typeof(BaseView));

        public void Dispose()
        {

        }

        public virtual void OnClosing(ref bool isCancel)
        {
            // A ViewModel that is not an IViewModel leaves isCancel unchanged.
            if (ViewModel is IViewModel viewmodel)
            {
                viewmodel.OnClosing(ref isCancel);
            }
        }
    }
}
