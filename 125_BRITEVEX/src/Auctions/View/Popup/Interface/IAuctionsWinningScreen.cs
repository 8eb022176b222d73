/*
 * Presenter view contract for the auction winning screen: callers subscribe to Opened and Collect,
 * supply the SKU image as a Stream, and await animation methods that each return a Task, while
 * coin amounts pass as doubles and multiplier percentages as floats.
 */
namespace BRITEVEX.Auctions.View.Popup.Interface
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using BRITEVEX.Presenters.Presenter;

    public interface IAuctionsWinningScreen : IPresenterView
    {
        event Action Opened;
        event Action Collect;

        void SetSkuImage(Stream stream);

        Task RunShowAnimation();

        Task RunPromoMultiplierAnimation(float percentage);

        Task RunTraderMultiplierAnimation(int statusLevel, float percentage);

        Task RunVIPBenefitAnimation();

        Task SetFinalState(bool hasSku);

        Task RunCrazyDealAnimation();
        Task ShowButton();

        Task UpdateWinningAmount(double coinsAmount);
        Task ShowCoins(double calculateInitialCoinsAmount);
        void SetCrazyDealHeader();
    }
}
