/*
 * Immutable result of payment loading, with two flags: whether everything loaded and whether
 * purchase is already done.
 */
namespace BRITEVEX.XHunt.Payments.Interactor
{
    public class XHuntPaymentLoadingResult
    {
        public readonly bool Loaded;
        public readonly bool AlreadyPurchased;

        public XHuntPaymentLoadingResult(bool loaded, bool alreadyPurchased)
        {
            Loaded = loaded;
            AlreadyPurchased = alreadyPurchased;
        }
    }
}
