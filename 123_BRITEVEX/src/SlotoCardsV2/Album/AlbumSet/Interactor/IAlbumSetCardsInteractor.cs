/*
 * Gives the set cards view the reactive current set and the album state.
 */
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor
{
    interface IAlbumSetCardsInteractor
    {
        IReadOnlyProperty<SetState> CurrentSet { get; }
        AlbumState AlbumState { get; }
    }
}
