/*
 * Events raised when the shiny header animation starts and when it ends.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    public interface IAlbumHeaderAnimationEvents
    {
        event Action OnShinyHeaderAnimationStarted;
        event Action OnShinyHeaderAnimationEnded;
    }
}
