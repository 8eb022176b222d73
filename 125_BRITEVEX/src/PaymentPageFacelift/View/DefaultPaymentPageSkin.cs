/*
 * A payment page skin that is always showable and reports kind None with priority 0. Its popup
 * comes from the popup factory, keyed by the None kind cast to int, and is wrapped in an already
 * completed task, so the cancellation token is never read. Its card and separator scroll items are
 * created by the UI factory.
 */
using System.Threading;
using System.Threading.Tasks;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.PaymentPageFacelift.View.Scroll;
using XLog;

namespace BRITEVEX.PaymentPageFacelift.View
{
    public class DefaultPaymentPageSkin: IPaymentPageSkin
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(DefaultPaymentPageSkin));

        private readonly UIFactory _uiFactory;
        private readonly IPaymentPagePopupFactory _popupFactory;

        public DefaultPaymentPageSkin(UIFactory uiFactory, IPaymentPagePopupFactory popupFactory)
        {
            _uiFactory = uiFactory;
            _popupFactory = popupFactory;
        }

        public bool CanShow() => true;

        public PaymentPageFaceliftKind Type => PaymentPageFaceliftKind.None;

        public int Priority => 0;

        public Task<PaymentPageFaceliftPopup> CreatePopup(CancellationToken token) => Task.FromResult(_popupFactory.CreatePopup((int)PaymentPageFaceliftKind.None));

        /// <summary>
        /// Both item creators make the same call to the UI factory, passing true and the Common
        /// multi-scene resource; they differ only in the item type requested.
        /// </summary>
        public PaymentPageFaceliftScrollItem CreateCardItem()
            => _uiFactory.Create<PaymentPageFaceliftScrollItem, MultiSceneResourceAttribute>(true, MultiSceneResource.Common);

        public PaymentPageFaceliftSeparatorItem CreateSeparatorItem()
            => _uiFactory.Create<PaymentPageFaceliftSeparatorItem, MultiSceneResourceAttribute>(true, MultiSceneResource.Common);
    }
}
