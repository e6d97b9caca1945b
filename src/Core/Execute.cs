/*
 * Keeps the dispatcher of the thread that calls InitializeWithDispatcher, and OnUIThread runs
 * actions on it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace AppService.Core
{
    /// <summary>
    /// Runs actions on the UI thread kept by InitializeWithDispatcher.
    /// </summary>
    public static class Execute
    {
        private static Dispatcher _dispatcher;

        /// <summary>
        /// A new DependencyObject is created on each read only to query design mode.
        /// </summary>
        public static bool InDesignMode => DesignerProperties.GetIsInDesignMode(new DependencyObject());

        public static void InitializeWithDispatcher()
        {
            _dispatcher = Dispatcher.CurrentDispatcher;
        }

        public static void OnUIThread(Action action)
        {
            // Before initialization, or when already on the dispatcher's thread, the action runs
            // inline; otherwise Invoke blocks until the dispatcher thread has run it.
            if (_dispatcher == null || _dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                _dispatcher.Invoke(action);
            }
        }
    }
}
