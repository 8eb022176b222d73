/*
 * XP popup view: sets the trigger and energy point texts, exposes the mascot holder, and raises
 * animation cue, touch and see-in-clan click events.
 */
using System;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using Monosyne;

namespace BRITEVEX.ClansMascot.ShowXPReceived.View
{
    public interface IMascotShowXpReceivedPopupView : IContentViewWithResult<Unit, AbstractNode>,ICancellable
    {
        void SetTriggerText(string text);
        void SetEnergyPointsText(string text);
        ContainerNode MascotCharacterHolder { get; }
        event Action MascotDoWinHandUpEvent;
        event Action ProgressButtonFullEvent;
        event Action OnPopupTouch;
        event Action OnSeeInClanButtonClicked;
    }
}
