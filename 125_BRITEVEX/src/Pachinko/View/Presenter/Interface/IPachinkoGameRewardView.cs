/*
 * Coin reward view that sets a double amount, tints the text green or red, exposes a frame pulse
 * and raises two events.
 */
using Monosyne;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Pachinko.View.Presenter.Interface
{
    public interface IPachinkoGameRewardView : IPresenterView
    {
        event System.Action RewardUpdated;
        event System.Action RewardTextAnimationEnded;

        void SetCoinReward(double amount);

        void CoinRewardTextGreen();

        void CoinRewardTextRed();

        IFramePulse FramePulse { get; }
    }
}
