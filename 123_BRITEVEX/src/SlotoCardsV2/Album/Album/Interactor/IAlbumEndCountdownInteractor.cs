/*
 * Tells the album end timer whether it is enabled and how much time remains, as a float.
 */
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.Provider;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
    public interface IAlbumEndCountdownInteractor
    {
        bool IsTimerEnabled {get;}
        float TimeToAlbumEnd {get;}
    }
}
