/*
 * Gives the set cards view two reads: the current set, as a live property taken from the shared
 * sets storage, and the state of the regular album.
 */
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Album.Storage;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Storage;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor
{
    internal class AlbumSetCardsInteractor : IAlbumSetCardsInteractor
    {
        private readonly ICollectionAlbumStorage _collectionAlbumStorage;
        private readonly IAlbumSetsStorage _setsStorage;
        
        public AlbumSetCardsInteractor(IAlbumSetsStorage setsStorage, 
            ICollectionAlbumStorage collectionAlbumStorage)
        {            
            _setsStorage = setsStorage;
            _collectionAlbumStorage = collectionAlbumStorage;
        }
        
        public IReadOnlyProperty<SetState> CurrentSet => _setsStorage.CurrentSet;
        
        /// <summary>
        /// Reads State.Value on every access, so callers get the regular album's state at the time
        /// of the call rather than a property they could subscribe to.
        /// </summary>
        public AlbumState AlbumState => _collectionAlbumStorage.RegularAlbumStorage.State.Value;
    }
}
