namespace BRITEVEX.PaymentPageFacelift.Command
{
    /// <summary>The promo mode of a payment page card (CardTypeId of a purchase result); NoPromo: a card without promo.</summary>
    public static class PromoModes
    {
        public const int NoPromo = 0;
    }
}
