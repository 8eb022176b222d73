// Stand-in: the framework namespace PaymentPageFacelift.Extensions (its types the program uses are in files beside this one).
namespace PaymentPageFacelift.Extensions
{
}
