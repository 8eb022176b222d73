// Stand-in: the framework namespace PaymentPageFacelift.View.Scaleform (its types the program uses are in files beside this one).
namespace PaymentPageFacelift.View.Scaleform
{
}
