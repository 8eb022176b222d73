/*
 * Prize win popup that is also a customizable view item. It has one setter for each kind of
 * reward, covering coins, gems, cards, several mini-games and no reward, plus SetData with an
 * asset key. Only the coin and gem setters take an amount, as a double.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.SagaJackpot.View.Interface
{
    public interface ISagaJackpotPrizeWinPopup : IPresenterView, ICustomizableViewItem
    {
        void SetCoinsReward(double amount);

        void SetGemsReward(double amount);

        void SetCardsReward();

        void SetLionMiniGameReward();

        void SetWolfMiniGameReward();

        void SetEmptyReward();

        void SetData(string assetKey);

        void SetBallinkoClassicReward();

        void SetBallinkoHeatReward();
    }
}
