/*
 * Gives the coin reward for recompleting the regular album. It reads the album id from the regular
 * album storage state and asks the reward provider for that album's coins.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
    using Album.Album.Storage;
    using Album.Common.Interactor;

    internal class StarterKitRecompletionInteractor : IStarterKitRecompletionInteractor
    {
        private readonly ICollectionAlbumStorage _collectionAlbumStorage;
        private readonly IAlbumRewardProvider _albumRewardProvider;

        public StarterKitRecompletionInteractor(ICollectionAlbumStorage collectionAlbumStorage,
            IAlbumRewardProvider albumRewardProvider)
        {
            _collectionAlbumStorage = collectionAlbumStorage;
            _albumRewardProvider = albumRewardProvider;
        }

        /// <summary>
        /// Computed on every read, so it follows the current album state.
        /// </summary>
        public double RecompletionRewardAmount => GetAlbumCoinsReward();

        private double GetAlbumCoinsReward()
        {
            var albumState = _collectionAlbumStorage.RegularAlbumStorage.State.Value;
            var albumId = albumState.Id;
            var reward = _albumRewardProvider.GetAlbumCoinsReward(albumId);
            return reward;
        }
    }
}
