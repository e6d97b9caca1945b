using System.Globalization;

namespace AppService.Component
{
    /// <summary>
    /// A loaded language: its file name, culture and display name.
    /// </summary>
    public class LanguageItemInfo
    {
        public string Name { get; set; }

        public CultureInfo Culture { get; set; }

        public string DisplayName { get; set; }
    }
}
