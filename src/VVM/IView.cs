/*
 * A disposable view that sits in a navigation frame, holds its view model, exposes load and
 * navigation handlers, and looks up resource strings by key.
 */
using System;
using System.Windows.Controls;

namespace AppService.VVM
{
    public interface IView : IDisposable
    {
        ContentControl NavigationFrame { get; set; }

        object ViewModel { get; set; }

        EventHandler ViewLoadEvent { get; set; }

        EventHandler OnNavigated { get; }

        EventHandler OnNavigating { get; }

        EventHandler OnNavigationFailed { get; }

        string GetRDString(string rdKey);
    }
}
