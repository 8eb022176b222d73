/*
 * Write side of album storage: it replaces the album state and redeclares the force-closing lock
 * property.
 */
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Storage
{
    public interface IAlbumStorageMutable: IAlbumStorage
    {
        void SetState(AlbumState state);
        /// <summary>
        /// Because of new, this hides the base property, so a class can implement the two
        /// separately; code reading it through IAlbumStorage may then reach a different member.
        /// </summary>
        new ReactiveProperty<bool> IsAlbumLockedForForceClosing { get; set; }
    }
}
