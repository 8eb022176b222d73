/*
 * Reward screen view: raises CollectClicked and takes the reward as an already formatted string.
 * It exposes a container for the coin animation and a frame pulse, toggles the counter sound, and
 * accepts content, title and reward-title URLs.
 */
using System;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Reward.View
{
    public interface IAlbumRecompletionRewardView : IContentViewWithResult<Monosyne.Unit, AbstractNode>, ICancellable
    {
        [UsedImplicitly]
        event Action CollectClicked;

        void UpdateCoinsReward(string rewardStr);

        /// <summary>
        /// The button text is marked NotNull, so callers must not pass null.
        /// </summary>
        void SetCollectButtonText([NotNull]string btnText);

        ContainerNode GetCoinsAnimationContainerPosition();

        IFramePulse FramePulse { [UsedImplicitly] get; }

        void SetCounterSoundActive(bool active);
        
        void SetContentUrl(string contentUrl);

        void SetTitleUrl(string titleUrl);

        void SetRewardTitleUrl(string rewardTitleUrl);
    }
}
