/*
 * Separator kinds Boosters 0 and Gems 1. These values differ from those in
 * PaymentPageFaceliftEnteringScrollTarget.
 */
namespace BRITEVEX.PaymentPageFacelift.View.Scroll
{
    public enum SeparatorType
    {
        Boosters,
        Gems,
    }
}
