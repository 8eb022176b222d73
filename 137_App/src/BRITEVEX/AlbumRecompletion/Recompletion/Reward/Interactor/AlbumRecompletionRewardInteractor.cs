/*
 * Serves the reward screen. CoinsReward and RealBalance read back what the offer's interactor
 * stored after the recompletion, and the three URL getters ask the dynamic assets provider for the
 * screen's picture and titles. Nothing is fetched from the service here, so the values are
 * whatever the storage last received.
 */
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.Recompletion.AssetsProvider;
using BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Storage;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Reward.Interactor
{
    /// <summary>
    /// The recompletion reward: the coins the recompletion gave and the balance they make, with the screen's art.
    /// </summary>
    internal class AlbumRecompletionRewardInteractor : IAlbumRecompletionRewardInteractor
    {
        private readonly IAlbumRecompletionStorage _storage;
        private readonly IRecompletionDynamicAssetsProvider _assetsProvider;

        public AlbumRecompletionRewardInteractor(IAlbumRecompletionStorage storage,
            IRecompletionDynamicAssetsProvider assetsProvider)
        {
            _storage = storage;
            _assetsProvider = assetsProvider;
        }

        public double CoinsReward => _storage.CoinsReward;

        public double RealBalance => _storage.RealBalance;

        public Task<string> GetRecompletionContentUrl() => _assetsProvider.GetRecompletionContentUrl();

        public Task<string> GetRecompletionTitleUrl() => _assetsProvider.GetRecompletionTitleUrl();

        public Task<string> GetRewardTitleUrl() => _assetsProvider.GetRewardTitleUrl();
    }
}
