/*
 * Read side of album storage: it holds the album state as a read-only reactive value, and a
 * reactive force-closing lock flag whose property can itself be replaced.
 */
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Storage
{
    public interface IAlbumStorage
    {
        IReadOnlyProperty<AlbumState> State { get; }
        ReactiveProperty<bool> IsAlbumLockedForForceClosing { get; set; }
    }
}
