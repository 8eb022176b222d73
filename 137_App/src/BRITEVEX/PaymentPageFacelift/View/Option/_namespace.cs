namespace BRITEVEX.PaymentPageFacelift.View.Option
{
}
