/*
 * Presenter view contract whose only member takes an int status and a float multiplier percent.
 */
namespace BRITEVEX.Auctions.View.Popup.Interface
{
    using BRITEVEX.Presenters.Presenter;

    public interface IAuctionsTraderStatusPopup: IPresenterView
    {
        void SetData(int traderStatus, float traderMultiplierPercent);
    }
}
