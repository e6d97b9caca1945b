/*
 * Forwards lookups, updates, the registry-key setting and the language-changed event to the
 * ILanguageService in SimpleIoc.Default, resolving the service again on every call.
 */
using System;
using System.Windows;
using TS.MvvmLight.Ioc;

namespace AppService.Component.Components
{
    /// <summary>
    /// Static access to the ILanguageService registered in SimpleIoc.Default.
    /// </summary>
    public static class LanSer
    {
        private static ILanguageService Instance => SimpleIoc.Default.GetInstance<ILanguageService>();

        /// <summary>
        /// Add and remove each resolve the service afresh, so removing a handler reaches the
        /// subscribed service only if the container returns the same instance both times.
        /// </summary>
        public static event EventHandler<LanguageChangedEventArgs> LanguageChangedEvent
        {
            add { Instance.LanguageChangedEvent += value; }
            remove { Instance.LanguageChangedEvent -= value; }
        }

        public static string GetString(string key)
        {
            return Instance.GetString(key);
        }

        public static string GetString(string key, FrameworkElement root)
        {
            return Instance.GetString(key, root);
        }

        public static void SetString(string key, string value)
        {
            Instance.SetString(key, value);
        }

        public static void SetLanguageRegisterKey(string key)
        {
            Instance.SetLanguageRegisterKey(key);
        }
    }
}
