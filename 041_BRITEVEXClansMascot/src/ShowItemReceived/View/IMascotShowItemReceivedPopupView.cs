/*
 * Cancellable popup view for a received item, generic over Unit and AbstractNode; it raises claim,
 * collect and animation cue events, shows the item and the earned rewards, and exposes holders for
 * reward icons and the mascot.
 */
using System;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using Monosyne;

namespace BRITEVEX.ClansMascot.ShowItemReceived.View
{
    public interface IMascotShowItemReceivedPopupView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        event Action ClaimButtonClicked;
        event Action CollectButtonClicked;
        event Action MascotDoWinHandUpEvent;
        event Action ReadyToShowItemEvent;
        event Action ProgressButtonFullEvent;

        void PrepareAndShow(AbstractNode receivedItem);
        void ShowEarnedRewards();
        /// <summary>
        /// Two awaitable endings: the default one, or the suit completed one.
        /// </summary>
        System.Threading.Tasks.Task ShowDefaultEndingAnimation();
        System.Threading.Tasks.Task ShowEndingSuitCompletedAnimation();
        ContainerNode RewardIconsContainer { get; }
        ContainerNode MascotCharacterHolder { get; }
    }
}
