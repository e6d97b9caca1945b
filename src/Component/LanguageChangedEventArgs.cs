using System;

namespace AppService.Component
{
    /// <summary>
    /// The language switched to and the one it replaced.
    /// </summary>
    public class LanguageChangedEventArgs : EventArgs
    {
        public LanguageChangedEventArgs(LanguageItemInfo newLanguage, LanguageItemInfo oldLanguage)
        {
            NewLanguage = newLanguage;
            OldLanguage = oldLanguage;
        }

        public LanguageItemInfo NewLanguage { get; }

        public LanguageItemInfo OldLanguage { get; }
    }
}
