/*
 * Album ace indication view with two display states, enabled and disabled. It shows an integer
 * spin count, has an active flag and raises a click event.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.View
{
    public enum AceIndicationViewState
    {
		Enabled,
		Disabled
    }

	public interface IAlbumAceIndicationView
	{
        event Action IndicationClicked;

        void SetSpins(int spinsCount);
        void SetActive(bool active);
        void SetIndicationViewState(AceIndicationViewState viewState);
    }
}
