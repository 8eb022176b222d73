/*
 * Defines what a presenter can ask of a prize-win popup: one setter per reward kind, where only
 * the coin and gem setters carry an amount, plus SetData taking an asset key.
 */
using Monosyne;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.AdventuresJackpot.View.Interface
{
    public interface IAdventuresJackpotPrizeWinPopup : IPresenterView, ICustomizableViewItem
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
