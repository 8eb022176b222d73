// Stand-in: the framework namespace PaymentPageTemplate.Api.Contracts (its types the program uses are in files beside this one).
namespace PaymentPageTemplate.Api.Contracts
{
}
