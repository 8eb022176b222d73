// Stand-in: the payment page library's namespace PaymentPageFacelift.Model.Enum (its page kinds are in PaymentPageTemplate.API.Model).
namespace PaymentPageFacelift.Model.Enum
{
}
