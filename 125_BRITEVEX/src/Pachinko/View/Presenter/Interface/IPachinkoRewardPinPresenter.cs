/*
 * Reward pin presenter. UpdateRewards is awaitable and takes an animate flag and a stop token, and
 * additionalJackpotBalls defaults to 0.
 */
using BRITEVEX.Pachinko.Service.Model;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Pachinko.View.Presenter.Interface
{
    public interface IPachinkoRewardPinPresenter
    {
        Task UpdateRewards(PachinkoRewardPinModel pinModel, bool animate, CancellationToken stopToken, int additionalJackpotBalls = 0);
        void HideRewards();
        void HidePin();
        void ShowPin();
    }
}
