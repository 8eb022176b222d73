namespace BRITEVEX.PersonalOffers.API.Model
{
    /// <summary>Where a personal offer is shown; the server's offer type id.</summary>
    public enum PersonalOfferType
    {
        None = 0,
        Regular = 1,
        PaymentPage = 2,
        QuickBuy = 3,
        HiddenObject = 4,
    }
}
