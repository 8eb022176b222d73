/*
 * Maps a popup mode onto the matching view setup call. The error, prize issue and time-is-up modes
 * each have their own view method.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Auctions.View.Popup.Interface;

namespace BRITEVEX.Auctions.View.Presenter
{
    /// <summary>
    /// Presenter for the generic popup.
    /// </summary>
    public class AuctionsGenericPopupPresenter : PresenterBase<IAuctionsGenericPopup>
    {
        public AuctionsGenericPopupPresenter(PresenterParameters parameters) : base(parameters)
        {
        }

        public void SetMode(AuctionsGenericPopupMode mode)
        {
            switch (mode)
            {
            case AuctionsGenericPopupMode.Error:
                View.AsGeneralError();
                break;
            case AuctionsGenericPopupMode.PrizeIssue:
                View.AsGiftError();
                break;
            case AuctionsGenericPopupMode.TimeIsUp:
                View.AsTimeIsUp();
                break;
            // Any other mode value leaves the view unchanged.
            default:
                break;
            }
        }
    }
}
