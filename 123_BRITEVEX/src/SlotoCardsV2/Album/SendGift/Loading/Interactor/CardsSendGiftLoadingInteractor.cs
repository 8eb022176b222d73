/*
 * Fetches the remote asset bundles that the send-gift screens need and reports whether all of them
 * became available.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Loading.Interactor
{
    internal class CardsSendGiftLoadingInteractor : ICardsSendGiftLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;

        public CardsSendGiftLoadingInteractor(IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        public async Task<bool> LoadAssets(CancellationToken token)
        {
            // The bundles are requested one after another, and the first failure returns false
            // without requesting the card bundle.
            if (!await _assetsHandler.RequestAndWait("slotocardsv2_sendgift", token))
                return false;

            if (!await _assetsHandler.RequestAndWait("slotocardsv2_card", token))
                return false;

            return true;
        }
    }
}
