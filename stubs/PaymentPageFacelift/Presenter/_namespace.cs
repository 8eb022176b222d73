// Stand-in: the framework namespace PaymentPageFacelift.Presenter (its types the program uses are in files beside this one).
namespace PaymentPageFacelift.Presenter
{
}
