/*
 * Skin for club members: it can show only while the repository provider reports InClub, and it
 * carries priority 1 when the provider ranks skins. CreatePopup first waits for the remote assets
 * under AssetTag and returns null if that request fails or the token is cancelled. Otherwise it
 * builds the popup through the injected factory. The popup, the card items and the separator items
 * are all created with tag 1.
 */
using PaymentPageTemplate.API.Model;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Contracts.Session;
using BRITEVEX.PaymentPageFacelift.View.Scroll;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.PaymentPageFacelift.View
{
    public class SlotoClubPaymentPageSkin : IPaymentPageSkin
    {
        private readonly ISlotoClubModelRepositoryProvider _repositoryProvider;
        private readonly UIFactory _uiFactory;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IPaymentPagePopupFactory _paymentPagePopupFactory;

        private PaymentPageFaceliftKind _type;
        private const string AssetTag = "club_paymen_page_facelift_main";

        public SlotoClubPaymentPageSkin(ISlotoClubModelRepositoryProvider repositoryProvider, UIFactory uiFactory,
            IRemoteAssetsHandler remoteAssetsHandler, IPaymentPagePopupFactory paymentPagePopupFactory)
        {
            _repositoryProvider = repositoryProvider;
            _uiFactory = uiFactory;
            _remoteAssetsHandler = remoteAssetsHandler;
            _paymentPagePopupFactory = paymentPagePopupFactory;
        }

        public bool CanShow()
        {
            return _repositoryProvider.InClub;
        }

        public PaymentPageFaceliftKind Type
        {
            get { return PaymentPageFaceliftKind.SlotoClub; }
        }

        public int Priority
        {
            get { return 1; }
        }

        public async Task<PaymentPageFaceliftPopup> CreatePopup(CancellationToken token)
        {
            // Cancellation is checked after the await as well, so a token cancelled while the
            // request still reports success yields null instead of a popup.
            if (!await _remoteAssetsHandler.RequestAndWait(AssetTag, token) || token.IsCancellationRequested)
            {
                // Callers must handle a null result, which here means no popup is shown.
                return null;
            }

            return _paymentPagePopupFactory.CreatePopup(1);
        }

        public PaymentPageFaceliftScrollItem CreateCardItem()
        {
            return _uiFactory.Create<PaymentPageFaceliftScrollItem, MultiSceneResourceAttribute>(true, 1);
        }

        public PaymentPageFaceliftSeparatorItem CreateSeparatorItem()
        {
            return _uiFactory.Create<PaymentPageFaceliftSeparatorItem, MultiSceneResourceAttribute>(true, 1);
        }
    }
}
