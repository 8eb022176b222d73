/*
 * View for the challenge screen. It is a content view with results, generic over bool and
 * AbstractNode, and is also cancellable and disposable. It raises info, get-cards and card-click
 * events, the last carrying an int. It sets the header node and the visibility of the mini-game
 * button, disables the info button, and starts or stops the background sound.
 */
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using System;

namespace BRITEVEX.ShinyChallenge.Challenge.View
{
    interface IShinyChallengeView : IContentViewWithResult<bool, AbstractNode>, ICancellable, IDisposable
    {
        event Action InfoButtonClicked;

        event Action GetCardsButtonClicked;

        event Action<int> CardClicked;

        void SetHeader(AbstractNode headerNode);

        void SetMiniGameButtonVisibility(bool isVisible);

        void DisableInfoButton();

        void PlayBackgroundSound();

        void StopBackgroundSound();
    }
}
