/*
 * Passes a jackpot win to its popup: the amount is set only when positive, so zero or negative
 * leaves it untouched, while the jackpot type is always set.
 */
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SagaJackpot.View.Interface;

namespace BRITEVEX.SagaJackpot.View.Presenter
{
    public class SagaJackpotWinJackpotPresenter : PresenterBase<ISagaJackpotWinJackpotPopup>
    {
        public SagaJackpotWinJackpotPresenter(PresenterParameters parameters) : base(parameters)
        {
        }

        public void SetJackpotState(double amount, CommunalJackpotWedgeType jackpotType)
        {
            if (amount > 0)
                View.SetRewardAmount(amount);

            View.SetJackpotType(jackpotType);
        }
    }
}
