namespace BRITEVEX.PaymentPageFacelift.View.Base
{
}
