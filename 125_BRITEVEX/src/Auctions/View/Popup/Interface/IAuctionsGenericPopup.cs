/*
 * Generic popup set to general error, gift error or time-is-up mode.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Popup.Interface
{
    public interface IAuctionsGenericPopup : IPresenterView
    {
        void AsGeneralError();

        void AsGiftError();

        void AsTimeIsUp();
    }
}
