using PaymentPageTemplate.API.Model;

namespace BRITEVEX.PaymentPageFacelift
{
    /// <summary>The payment page's fixed settings: the kinds of cards (bundles) this client can show.</summary>
    public static class PaymentPageFaceliftSettings
    {
        public static readonly PaymentPageTemplateCardType[] SuportedBundles =
        {
            PaymentPageTemplateCardType.Coins,
            PaymentPageTemplateCardType.Gems,
            PaymentPageTemplateCardType.Boosters
        };
    }
}
