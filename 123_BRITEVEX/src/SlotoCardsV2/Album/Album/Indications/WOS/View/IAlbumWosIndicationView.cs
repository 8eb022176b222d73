/*
 * The Wos indication view shows timer text through ITimerView, raises a click event, toggles its
 * visibility and switches between display states.
 */
using System;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.View
{
    public interface IAlbumWosIndicationView : ITimerView
    {
        event Action IndicationClicked;

        void SetActive(bool active);
        void SetState(WosIndicationViewState state);
    }
}
