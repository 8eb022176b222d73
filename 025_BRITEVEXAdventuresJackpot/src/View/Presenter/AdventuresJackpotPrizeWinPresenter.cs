/*
 * Fills the prize-win popup from a mini-game result. It takes the first reward and picks the view
 * setter that matches the wedge type, passing an amount only for coins and gems.
 */
namespace BRITEVEX.AdventuresJackpot.View.Presenter
{
    using System.Linq;
    using CommunalJackpot.API.Enum;
    using CommunalJackpot.API.Model;
    using Presenters.Presenter;
    using View.Interface;

    public class AdventuresJackpotPrizeWinPresenter : PresenterBase<IAdventuresJackpotPrizeWinPopup>
    {
        public AdventuresJackpotPrizeWinPresenter(PresenterParameters parameters) : base(parameters)
        {
        }

        public void SetReward(CommunalJackpotMiniGameResultModel model, CommunalJackpotWedgeType wedgeType)
        {
            // Only the first reward is used; an empty list leads to SetEmptyReward whatever the
            // wedge type.
            var reward = model.Rewards.FirstOrDefault();

            if (reward == null)
            {
                View.SetEmptyReward();
                return;
            }

            // Wedge types without a case here, such as the base multipliers, leave the reward part
            // of the view unset.
            switch (wedgeType)
            {
                case CommunalJackpotWedgeType.BallinkoClassicMultiplier:
                    View.SetBallinkoClassicReward();
                    break;
                case CommunalJackpotWedgeType.BallinkoHeatMultiplier:
                    View.SetBallinkoHeatReward();
                    break;
                case CommunalJackpotWedgeType.Coins:
                    View.SetCoinsReward(reward.Amount);
                    break;
                case CommunalJackpotWedgeType.Gems:
                    View.SetGemsReward(reward.Amount);
                    break;
                case CommunalJackpotWedgeType.Cards:
                    View.SetCardsReward();
                    break;
                case CommunalJackpotWedgeType.Lion:
                    View.SetLionMiniGameReward();
                    break;
                case CommunalJackpotWedgeType.Wolf:
                    View.SetWolfMiniGameReward();
                    break;
            }
        }

        /// <summary>
        /// Forwards the asset key to the view unchanged.
        /// </summary>
        public void SetData(string assetKey)
        {
            View.SetData(assetKey);
        }
    }
}
