/*
 * Closing hook; implementers write back through the ref flag.
 */
namespace AppService.VVM.Interface
{
    public interface IWindowClosing
    {
        void OnClosing(ref bool isCancel);
    }
}
