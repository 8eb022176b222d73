/*
 * Contract for the reward screen. It is a cancellable content view whose result is Unit, and it
 * raises CollectClicked and exposes a frame pulse. Setters cover the coins, the benefits, the
 * collect button and the layout states. Accessors return a benefit view per reward type and a
 * separator per benefit index.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Completion.View
{
    using System;
    using Benefits.View;
    using Common.Model;
    using Common.View;
    using Monosyne;
    using Monosyne.Scene.V3;
    using SF.Common.Navigation;
    using SF.Common.UI;

    public interface IPuzzleGameRewardView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        event Action CollectClicked;

        IFramePulse FramePulse { get; }

        void InitializeSkin(IPuzzleGameSkin gameSkin);

        void SetRewardCoins(string rewardStr);

        void SetRewardBenefits(PuzzleGameBenefitViewData[] rewardBenefits, bool withSeparator = false);

        void SetCollectButtonText(string btnText);

        void SetCollectButtonActive(bool active);

        ContainerNode GetCoinsAnimationContainerPosition();

        void SetCounterSoundActive(bool active);

        IPuzzleGameBenefitView GetBenefitView(PuzzleGameRewardType benefit);

        /// <summary>
        /// Chooses between showing coins only, benefits only, or both.
        /// </summary>
        void SetState(PuzzleGameRewardViewState state);

        IPuzzleGameBenefitSeparatorView GetSeparator(int benefitIndex);

        /// <summary>
        /// Chooses the benefit layout for one, two or more benefits.
        /// </summary>
        void SetBenefitsState(PuzzleGameRewardBenefitsViewState benefitsViewState);
    }
}
