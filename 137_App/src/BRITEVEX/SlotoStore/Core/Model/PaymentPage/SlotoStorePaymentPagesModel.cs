namespace BRITEVEX.SlotoStore.Core.Model.PaymentPage
{
    /// <summary>
    /// The store's payment pages, as the store publishes them when it opens ("SlotoStoreEventBus.Topic"/
    /// "SlotoStoreEventBus.OpenedEvent"); Empty is none. 095 names only the type.
    /// </summary>
    public class SlotoStorePaymentPagesModel
    {
        public static readonly SlotoStorePaymentPagesModel Empty = new SlotoStorePaymentPagesModel();
    }
}
