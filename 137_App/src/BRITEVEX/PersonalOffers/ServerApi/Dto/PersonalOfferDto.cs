namespace BRITEVEX.PersonalOffers.ServerApi.Dto
{
    /// <summary>An active offer as the personal offers service sends it (expiresIn: seconds left).</summary>
    public class PersonalOfferDto
    {
        public string offerId;
        public int offerTypeId;
        public int triggerTypeId;
        public int paymentPageId;
        public string assetId;
        public long expiresIn;
        public int maxPurchaseCount;
        public int currentPurchaseCount;
    }
}
