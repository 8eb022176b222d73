/*
 * Coin reward item that adds show, scale and disappear calls, plus enter, hide and scale finished
 * events and a frame pulse.
 */
using System;
using Monosyne;

namespace BRITEVEX.StampCards.View.Reward
{
    public interface IStampRewardCoinView : IStampRewardItem
    {
        event Action CoinEnterFinished;
        event Action CoinHideFinished;

        event Action CoinScaleFinished;

        IFramePulse FramePulse
        {
            get;
        }

        void ShowCoin();

        void ScaleCoin();

        void DisappearCoin();
    }
}
