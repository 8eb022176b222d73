/*
 * Fetches the recompletion prize preview from the service and runs the recompletion. It then
 * writes the awarded coins, and the balance they will make, into the mutable storage, where the
 * reward screen's interactor reads them back. The player's balance is only read here; the reward
 * presenter applies the stored value on collect.
 */
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.Recompletion.AssetsProvider;
using BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Service;
using BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Storage;
using BRITEVEX.Contracts.Balance;

namespace BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Interactor
{
    /// <summary>
    /// The recompletion offer: the prize the server previews, and the recompletion itself, whose coins are kept for
    /// the reward screen with the balance they make.
    /// </summary>
    internal class AlbumRecompletionInteractor : IAlbumRecompletionInteractor
    {
        private readonly IAlbumRecompletionService _service;
        private readonly IAlbumRecompletionStorageMutable _storage;
        private readonly IRecompletionDynamicAssetsProvider _assetsProvider;
        private readonly IBalance _balance;

        public AlbumRecompletionInteractor(IAlbumRecompletionService service,
            IAlbumRecompletionStorageMutable storage,
            IRecompletionDynamicAssetsProvider assetsProvider,
            IBalance balance)
        {
            _service = service;
            _storage = storage;
            _assetsProvider = assetsProvider;
            _balance = balance;
        }

        public async Task<double> GetTotalCoinsCount() => (await _service.GetRecompletionPreview()).Coins;

        public async Task<int> GetTotalStarsCount() => (await _service.GetRecompletionPreview()).Stars;

        public async Task<bool> RecompleteAlbum()
        {
            var rewards = await _service.RecompleteAlbum();
            // A response without a rewards block or a coins entry counts as zero coins, and the
            // balance is then stored unchanged.
            var coins = rewards.Rewards?.Coins?.Amount ?? 0;
            _storage.SetCoinsReward(coins);
            // Stores the future balance, not the live one. With a balance of 1000 and 250 coins,
            // 1250 is stored while the balance stays 1000 until collect.
            _storage.SetRealBalance(_balance.RealBalance + coins);
            return true;
        }

        public Task<string> GetIntroContentUrl() => _assetsProvider.GetIntroContentUrl();

        public Task<string> GetIntroTitleUrl() => _assetsProvider.GetIntroTitleUrl();

        public Task<string> GetRecompletionContentUrl() => _assetsProvider.GetRecompletionContentUrl();

        public Task<string> GetRecompletionTitleUrl() => _assetsProvider.GetRecompletionTitleUrl();
    }
}
