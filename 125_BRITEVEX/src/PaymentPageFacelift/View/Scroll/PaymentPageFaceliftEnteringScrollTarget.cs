/*
 * Scroll targets on entering: ComfortZone 0, Boosters 1 and Gems 2.
 */
namespace BRITEVEX.PaymentPageFacelift.View.Scroll
{
    public enum PaymentPageFaceliftEnteringScrollTarget
    {
        ComfortZone,
        Boosters,
        Gems,
    }
}
