/*
 * Keeps the album state in a reactive property that State exposes read-only and only SetState
 * writes, and holds a separate flag for locking against forced closing. AlbumStorageFactory calls
 * the Factory delegate to create instances.
 */
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Storage
{
    public class AlbumStorage : IAlbumStorageMutable, IAlbumStorage
    {
        private readonly ReactiveProperty<AlbumState> _albumState;

        public AlbumStorage()
        {
            _albumState = new ReactiveProperty<AlbumState>();
            IsAlbumLockedForForceClosing = new ReactiveProperty<bool>();
        }

        public IReadOnlyProperty<AlbumState> State => _albumState;

        public void SetState(AlbumState state)
        {
            _albumState.Set(state);
        }

        public ReactiveProperty<bool> IsAlbumLockedForForceClosing { get; set; }

        public delegate AlbumStorage Factory();
    }
}
