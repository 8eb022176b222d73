/*
 * Describes the bingo reward screen, a content view that returns a bool and can be cancelled. It
 * raises events for screen clicks and collect clicks, and hands out one reward item view for each
 * type: regular, special or full. It also controls the background and the total-coins states and
 * gives the position where the coin animation plays.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Navigation;
using SF.Common.UI;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.View
{

    public enum RewardItemViewType
    {
        Regular,
        Special,
        Full
    }

    public enum RewardBackgroundState
    {
        Off,
        FadeIn
    }

    public enum TotalCoinsViewState
    {
        FadeIn,
        Scaling,
        Static
    }

    public interface IBingoRewardView : IContentViewWithResult<bool, AbstractNode>, ICancellable
    {
        event Action ViewClicked;
        event Action CollectClicked;

        IFramePulse FramePulse { get; }

        IBingoRewardItemView GetRewardItem(RewardItemViewType type);
        void SetBackgroundState(RewardBackgroundState state);

        void SetTotalCoinsValue(string totalRewardStr);
        /// <summary>
        /// Returns a Task, so a caller can await the fade-in or scaling step before starting the
        /// next one.
        /// </summary>
        Task SetTotalCoinsState(TotalCoinsViewState state);

        void SetCollectButtonActive(bool active);

        Vector2D GetCoinsAnimationPosition();

        void HideSpecialBingo();
    }

}
