/*
 * Navigation callbacks before, after and on failure, view-to-view-model lookup, and a suffix rule
 * pairing views with view models.
 */
using System;

namespace AppService.VVM
{
    public interface INavigation
    {
        void OnNavigated(IView view);

        void OnNavigationFailed(Exception error);

        bool OnNavigating(IView view);

        IViewModel GetViewModel(IView view);

        void SetVVMAssociationRule(string viewSuffix, string viewModelSuffix);
    }
}
