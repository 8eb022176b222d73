/*
 * Read side of set storage: the current set as a read-only reactive value.
 */
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Storage
{
    public interface IAlbumSetsStorage
    {
        IReadOnlyProperty<SetState> CurrentSet { get; }
    }
}
