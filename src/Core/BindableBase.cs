/*
 * Lets subclasses raise PropertyChanged through NotifyOfPropertyChange, which drops the notice
 * while IsNotifying is false, and through Refresh, which raises it once with an empty name.
 */
using System.ComponentModel;

namespace AppService.Core
{
    /// <summary>
    /// Raises property change notifications while IsNotifying is true.
    /// </summary>
    public class BindableBase : INotifyPropertyChangedEx
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsNotifying { get; set; } = true;

        public void NotifyOfPropertyChange(string propertyName)
        {
            if (IsNotifying)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void Refresh()
        {
            // An empty property name tells WPF bindings that every property may have changed.
            NotifyOfPropertyChange(string.Empty);
        }
    }
}
