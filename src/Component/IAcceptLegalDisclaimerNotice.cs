/*
 * Members for a legal disclaimer notice: an accepted flag, a location, and open and accept
 * callbacks.
 */
namespace AppService.Component
{
    public interface IAcceptLegalDisclaimerNotice
    {
        bool IsAcceptLegalDisclaimerNotice { get; set; }

        object Location { get; }

        void OnAccept();

        void OnOpen();
    }
}
