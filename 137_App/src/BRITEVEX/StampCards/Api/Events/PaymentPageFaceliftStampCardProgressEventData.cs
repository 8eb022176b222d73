namespace BRITEVEX.StampCards.Api.Events
{
    /// <summary>
    /// A payment page asks the stamp cards to show the player's stamp card on it ("StampCards"/"InitStampsPaymentPageFacelift"):
    /// the page (where the card goes) and the id of the view context it is shown in.
    /// </summary>
    public class PaymentPageFaceliftStampCardProgressEventData
    {
        public PaymentPageFaceliftStampCardProgressEventData(IPaymentPageStampCards paymentPagePopupPresenter, string viewContextId)
        {
            PaymentPagePopupPresenter = paymentPagePopupPresenter;
            ViewContextId = viewContextId;
        }

        public IPaymentPageStampCards PaymentPagePopupPresenter { get; }

        public string ViewContextId { get; }
    }
}
