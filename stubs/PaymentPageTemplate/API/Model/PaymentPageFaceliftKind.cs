// Stand-in for the payment page library's page kinds (PaymentPageTemplate.API.Model.PaymentPageFaceliftKind): the
// skin a payment page is drawn in; its number picks the scene among a multi-scene resource's paths.
namespace PaymentPageTemplate.API.Model
{
    public enum PaymentPageFaceliftKind
    {
        None = 0,
        SlotoClub = 1,
        Minimalistic = 2
    }
}
