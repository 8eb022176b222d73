using System;

namespace BRITEVEX.SlotoStore.Core.Model.PaymentPage
{
    /// <summary>
    /// The store's payment pages, as the store publishes them when it opens ("SlotoStoreEventBus.Topic"/
    /// "SlotoStoreEventBus.OpenedEvent"); Empty is none.
    /// </summary>
    public class SlotoStorePaymentPagesModel
    {
        public static readonly SlotoStorePaymentPagesModel Empty = new SlotoStorePaymentPagesModel(Array.Empty<SlotoStorePaymentPageModel>());

        public readonly SlotoStorePaymentPageModel[] PaymentPages;

        public SlotoStorePaymentPagesModel(SlotoStorePaymentPageModel[] paymentPages)
        {
            PaymentPages = paymentPages;
        }
    }
}
