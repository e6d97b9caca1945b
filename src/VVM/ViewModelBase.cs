/*
 * Base view model providing no-op lifecycle hooks for DefaultNavigation and BaseView, a logger
 * from SimpleIoc, and a messenger that falls back to Messenger.Default.
 */
using AppService.Component;
using AppService.Component.Components;
using AppService.Core;
using System;
using TS.MvvmLight.Ioc;
using TS.MvvmLight.Messaging;

namespace AppService.VVM
{
    public class ViewModelBase : BindableBase, IViewModel
    {
        protected IView View = null;
        protected ILog Logger = null;
        public ViewModelBase()
        {
            // Resolved at construction, so ILog has to be registered before any view model is
            // created.
            Logger = SimpleIoc.Default.GetInstance<ILog>();
        }

        public ViewModelBase(IMessenger messenger)
        {
            Logger = SimpleIoc.Default.GetInstance<ILog>();
            this.MessengerInstance = messenger;
        }
        protected IMessenger MessengerInstance
        {
            // With no messenger given, or after null is set, Messenger.Default is returned.
            get => _messengerInstance ??Messenger.Default;
            set => _messengerInstance = value;
        }
        private IMessenger _messengerInstance;
        /// <summary>
        /// This defaults to true; a view model sets it to false to keep the frame on its view.
        /// </summary>
        public bool CanNavigation { get; set; } = true;

        public virtual void OnViewLoaded(IView view)
        {
            // Keeps only the first view; later loads with another view do not replace it.
            if (View == null)
            {
                View = view;
            }
        }

        public virtual void OnActivate()
        {
        }

        public virtual void OnDeactivate()
        {
        }


        public virtual void CanClose(Action<bool> callback)
        {
            // Allows closing at once by calling back synchronously with true.
            callback(true);
        }

        public virtual void OnClosing(ref bool isCancel)
        {
        }
    }
}
