/*
 * Loads what the history popup needs before it opens: the remote assets under the history tag, and
 * the trigger texts. The texts are stored for the popup only when both loads succeed.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoCardsV2.Album.History.Common;
using BRITEVEX.SlotoCardsV2.Album.History.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.History.Loading.Interactor
{
    /// <summary>
    /// Loads the history popup's assets (its tag) and its trigger texts, which it keeps for the popup; true when both loaded.
    /// </summary>
    internal class CardsHistoryLoadingInteractor : ICardsHistoryLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly ICardsHistoryTextsProvider _textsProvider;
        private readonly ICardsHistoryTextsStorageMutable _textsStorage;

        public CardsHistoryLoadingInteractor(IRemoteAssetsHandler assetsHandler, ICardsHistoryTextsProvider textsProvider,
            ICardsHistoryTextsStorageMutable textsStorage)
        {
            _assetsHandler = assetsHandler;
            _textsProvider = textsProvider;
            _textsStorage = textsStorage;
        }

        public async Task<bool> LoadAssets(CancellationToken stopToken)
        {
            // Started before the asset wait so both load at the same time; the stop token reaches
            // only the asset request.
            var textsTask = _textsProvider.GetTriggerTexts();
            var loaded = await _assetsHandler.RequestAndWait(CardsHistoryAssetsTag.HistoryTag, stopToken);
            var texts = await textsTask;
            // Example: if the assets load but the texts come back null, the method returns false
            // and the stored texts stay unchanged.
            if (!loaded || texts == null)
                return false;

            _textsStorage.SetTriggerTexts(texts);
            return true;
        }
    }
}
