namespace BRITEVEX.SecondCurrency
{
    /// <summary>
    /// The promo popup's request for the SKUs features register, and a feature's answer with its SKU.
    /// </summary>
    public static class FeaturePromoPopupEvents
    {
        public const string FeaturePromoPopupRegisterSkuRequest = "FeaturePromoPopupRegisterSkuRequest";
        public const string FeaturePromoPopupRegisterSku = "FeaturePromoPopupRegisterSku";
    }
}
