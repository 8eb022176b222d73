// Stand-in for the payment page template library's benefit kinds (PaymentPageTemplate.API.Model.Benefits): a benefit
// shown among the offer's key benefits, a loot box, or any other (Regular).
namespace PaymentPageTemplate.API.Model.Benefits
{
    public enum PaymentPageTemplateBenefitType
    {
        Regular,
        KeyBenefit,
        LootBox,
        Booster
    }
}
