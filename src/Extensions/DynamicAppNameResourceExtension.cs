/*
 * Markup extension that fills the app name into a localized string. The string stored under the
 * key is used as a format, and the result is written back under the same key. This is redone
 * whenever AppName is set or the language changes.
 */
using System.Windows;
using System.Windows.Markup;
using AppService.Component.Components;

namespace AppService.Extensions
{
    public class DynamicAppNameResourceExtension : DynamicResourceExtension
    {
        private string resKey;

        public DynamicAppNameResourceExtension(object resourceKey) : base(resourceKey)
        {
            resKey = resourceKey.ToString();
            //防止重复添加
            LanSer.LanguageChangedEvent -= LanSer_LanguageChangedEvent;
            LanSer.LanguageChangedEvent += LanSer_LanguageChangedEvent;
        }

        private void LanSer_LanguageChangedEvent(object sender, Component.LanguageChangedEventArgs e)
        {
            this.ChangeResValue();
        }

        private string GetString()
        {
            return string.Format(LanSer.GetString(resKey), AppName);
        }

        private string _appName;
        public string AppName
        {
            get { return _appName; }
            set
            {
                _appName = value;
                this.ChangeResValue();
            }
        }

        private void ChangeResValue()
        {
            // Nothing is written until AppName has a value, e.g. "Welcome to {0}" becomes "Welcome
            // to Demo" only once AppName is "Demo".
            if (!string.IsNullOrEmpty(AppName))
            {
                LanSer.SetString(resKey, GetString());
            }
        }
    }
}
