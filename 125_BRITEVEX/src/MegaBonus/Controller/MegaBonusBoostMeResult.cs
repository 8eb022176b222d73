/*
 * Boost-me outcomes: cancelled, failed, payment success or payment failure.
 */
namespace BRITEVEX.MegaBonus.Controller
{
    public enum MegaBonusBoostMeResult
    {
        Cancelled,
        Failed,
        PaymentSuccess,
        PaymentFailed,
    }
}
