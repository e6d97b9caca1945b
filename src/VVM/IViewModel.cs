/*
 * View model lifecycle: navigation flag, view loaded, activate, deactivate, and closing with a ref
 * cancel flag.
 */
namespace AppService.VVM
{
    public interface IViewModel
    {
        bool CanNavigation { get; set; }

        void OnViewLoaded(IView view);

        void OnActivate();

        void OnDeactivate();

        void OnClosing(ref bool isCancel);
    }
}
