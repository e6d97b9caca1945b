/*
 * Return-to-main hook; implementers write back through the ref flag.
 */
namespace AppService.VVM.Interface
{
    public interface IBackToMain
    {
        void OnBackToMain(ref bool isCancel);
    }
}
