/*
 * Lists the shiny indication display states, including countdown, game-ready and game-swap states.
 * The disposable view sets one of these states, shows countdown text, has an active flag and
 * raises a click event.
 */
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.View
{
    public enum ShinyChallengeIndicationViewState
    {
        None,
        ShinyShow,
        ShinyShowWithTransition,
        ShinyChallenge,
        ShinyShowCountdown,
        GameReady,
        ShinyChallengeGameSwap
    }

    public interface IAlbumShinyChallengeIndicationView : IDisposable
	{
		event Action IndicationClicked;

		AbstractNode Node { get; }

        void SetActive(bool active);
        void SetState(ShinyChallengeIndicationViewState state);
        void SetCountdown(string timeLeft);
	}
}
