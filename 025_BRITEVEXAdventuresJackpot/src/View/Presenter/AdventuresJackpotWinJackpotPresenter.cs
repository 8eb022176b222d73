/*
 * Fills the jackpot-win popup with the won amount and the jackpot type.
 */
namespace BRITEVEX.AdventuresJackpot.View.Presenter
{
    using CommunalJackpot.API.Enum;
    using Presenters.Presenter;
    using View.Interface;

    public class AdventuresJackpotWinJackpotPresenter : PresenterBase<IAdventuresJackpotWinJackpotPopup>
    {
        public AdventuresJackpotWinJackpotPresenter(PresenterParameters parameters) : base(parameters)
        {
        }

        public void SetJackpotState(double amount, CommunalJackpotWedgeType jackpotType)
        {
            // A zero or negative amount leaves the reward amount unset, while the jackpot type is
            // always written.
            if (amount > 0)
            {
                View.SetRewardAmount(amount);                
            }

            View.SetJackpotType(jackpotType);
        }
    }
}
