/*
 * Chooses how the prize-win popup shows a mini-game reward. Only the first reward in the result
 * counts, and the wedge type picks which view setter runs.
 */
using System.Linq;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SagaJackpot.View.Interface;
using BRITEVEX.CommunalJackpot.API.Model;

namespace BRITEVEX.SagaJackpot.View.Presenter
{
    public class SagaJackpotPrizeWinPresenter : PresenterBase<ISagaJackpotPrizeWinPopup>
    {
        public SagaJackpotPrizeWinPresenter(PresenterParameters parameters) : base(parameters)
        {
        }

        public void SetReward(CommunalJackpotMiniGameResultModel model, CommunalJackpotWedgeType wedgeType)
        {
            var reward = model.Rewards.FirstOrDefault();
            // With no reward, the empty state is shown whatever the wedge type is.
            if (reward == null)
            {
                View.SetEmptyReward();
                return;
            }

            // Only Coins and Gems pass the amount on. No default branch exists, so a wedge type
            // not listed, such as LionmingoJackpot, leaves the view unchanged.
            switch (wedgeType)
            {
                case CommunalJackpotWedgeType.BallinkoClassic:
                    View.SetBallinkoClassicReward();
                    break;

                case CommunalJackpotWedgeType.BallinkoHeat:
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

                case CommunalJackpotWedgeType.Lionmingo:
                    View.SetLionMiniGameReward();
                    break;

                case CommunalJackpotWedgeType.Wolfingo:
                    View.SetWolfMiniGameReward();
                    break;
            }
        }

        public void SetData(string assetKey)
        {
            View.SetData(assetKey);
        }
    }
}
