/*
 * Holds the current album set in a reactive property. The read-only interface exposes it to
 * subscribers, and the mutable interface replaces it through SetSetState.
 */
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Storage
{
    public class AlbumSetsStorage : IAlbumSetsStorageMutable, IAlbumSetsStorage
    {
        readonly ReactiveProperty<SetState> _setState;

        public AlbumSetsStorage()
        {
            _setState = new ReactiveProperty<SetState>();
        }

        public IReadOnlyProperty<SetState> CurrentSet => _setState;

        public void SetSetState(SetState state)
        {
            _setState.Set(state);
        }
    }
}
