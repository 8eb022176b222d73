/*
 * Two-value payment outcome used by the presenter: Bought or None.
 */
namespace BRITEVEX.XHunt.Payments.Presenter
{
public enum XHuntPaymentResult
{
Bought, None
}
}
