// Stand-in for the payment page library's card kinds (PaymentPageTemplate.API.Model.PaymentPageTemplateCardType): what a
// payment page card sells.
namespace PaymentPageTemplate.API.Model
{
    public enum PaymentPageTemplateCardType
    {
        Coins,
        Gems,
        Boosters,
        Bundle
    }
}
