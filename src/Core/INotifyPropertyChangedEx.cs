/*
 * Extends property change notification with a toggle, a single-property notify and a full refresh.
 */
using System.ComponentModel;

namespace AppService.Core
{
    public interface INotifyPropertyChangedEx : INotifyPropertyChanged
    {
        bool IsNotifying { get; set; }

        void NotifyOfPropertyChange(string propertyName);

        void Refresh();
    }
}
