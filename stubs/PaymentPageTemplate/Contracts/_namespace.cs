// Stand-in: the framework namespace PaymentPageTemplate.Contracts (its types the program uses are in files beside this one).
namespace PaymentPageTemplate.Contracts
{
}
