// Stand-in: the framework namespace PaymentPageTemplate.API.Common (its types the program uses are in files beside this one).
namespace PaymentPageTemplate.API.Common
{
}
