    /*
     * Gives album-set presenters the sets of the collection's current album iteration, plus read
     * and write access to the current set held in the mutable sets storage.
     */
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Storage;
    using BRITEVEX.SlotoCardsV2.Album.Common.Model;
    using System.Collections.Generic;
    using BRITEVEX.SlotoCardsV2.Album.Common.Storage;

    namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor
    {
        public class AlbumSetInteractor : IAlbumSetInteractor, ICurrentSetProvider
        {
            private readonly IAlbumSetsStorageMutable _setsStorage;
            private readonly IAlbumsStorage _albumsStorage;
            private readonly ICollectionInfo _collectionInfo;

            public AlbumSetInteractor(IAlbumSetsStorageMutable setsStorage, IAlbumsStorage albumsStorage, ICollectionInfo collectionInfo)
            {
                _setsStorage = setsStorage;
                _albumsStorage = albumsStorage;
                _collectionInfo = collectionInfo;
            }

            /// <summary>
            /// Queried from the album storage on each access, using the collection's album and
            /// iteration ids, so the result is never cached.
            /// </summary>
            public IEnumerable<SetState> Sets => _albumsStorage.GetAlbumState(_collectionInfo.AlbumId, _collectionInfo.IterationId).Sets;

            public SetState CurrentSet => _setsStorage.CurrentSet.Value;

            /// <summary>
            /// Writes through to the shared storage, which is what CurrentSet and other
            /// IAlbumSetsStorage readers then see.
            /// </summary>
            public void SetCurrentSet(SetState state)
            {
                _setsStorage.SetSetState(state);
            }
        }
    }
