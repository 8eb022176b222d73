/*
 * Shows the jackpot-ball amount on a jackpot pin. UpdateRewards picks the pin's reward with SkuId
 * 968002 and shows its jackpot-ball amount minus additionalJackpotBalls. It remembers that reward
 * and offset so the next animated update can run from the old shown amount to the new one.
 * Otherwise the pin is only shown or hidden as a whole, and the task returned by UpdateRewards is
 * always already complete.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Reels;
using BRITEVEX.Pachinko.Service.Model.Rewards;
using BRITEVEX.Pachinko.View.Pins;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Presenters.ViewModel;

namespace BRITEVEX.Pachinko.View.Presenter
{
    public class PachinkoJackpotPinItemPresenter : PresenterBase<IPachinkoJackpotPinView>, IPachinkoRewardPinPresenter
    {
        private PachinkoRewardPinModel _currentPinModel;
        private PachinkoRewardModel _currentReward;
        /// <summary>
        /// The offset used when the stored reward was shown, kept so the starting value of an
        /// animated update matches what is on screen.
        /// </summary>
        private int _currentAdditionalJackpotBalls;
        public PachinkoJackpotPinItemPresenter(PresenterParameters parameters) : base(parameters)
        {
        }

        public Task UpdateRewards(PachinkoRewardPinModel pinModel, bool animate, CancellationToken stopToken,
            int additionalJackpotBalls = 0)
        {
            var reward = pinModel.Rewards.FirstOrDefault(r => r.SkuId == 968002);

            // A pin model without that reward changes nothing and leaves the stored state as it
            // was.
            if (reward == null)
            {
                return Task.CompletedTask;
            }
            
            
            // The first update after creation always sets the amount directly, because there is no
            // previous value to animate from.
            if (animate && _currentPinModel != null)
            {
                View.UpdateAmount(GetBallsAmount(_currentReward, _currentAdditionalJackpotBalls),
                    GetBallsAmount(reward, additionalJackpotBalls));
            }
            else
            {
                View.SetBallsAmount(GetBallsAmount(reward, additionalJackpotBalls));
            }

            _currentReward = reward;
            _currentPinModel = pinModel;
            _currentAdditionalJackpotBalls = additionalJackpotBalls;

            return Task.CompletedTask;
        }

        public void HideRewards()
        {
        }

        public void HidePin()
        {
            View.Hide();
        }

        public void ShowPin()
        {
            View.Show();
        }

        private static int GetBallsAmount(PachinkoRewardModel model, int additionalJackpotBalls)
        {
            // Example: an Amount of 5 with 2 additional jackpot balls displays 3.
            return model.GetReward<PachinkoAddJackpotBallsRewardModel>().Amount - additionalJackpotBalls;
        }
    }
}
