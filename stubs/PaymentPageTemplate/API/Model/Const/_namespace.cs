// Stand-in written from the program's callers: namespace PaymentPageTemplate.API.Model.Const is used here but not held by this program.

namespace PaymentPageTemplate.API.Model.Const
{
}
