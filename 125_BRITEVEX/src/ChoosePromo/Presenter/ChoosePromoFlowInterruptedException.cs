/*
 * Carries a ChoosePromoResult out of a failing step of the choose-promo flow, and puts both the
 * result and the message into the exception text.
 */
using BRITEVEX.ChoosePromo.API;
using Core;

namespace BRITEVEX.ChoosePromo.Presenter
{
    public class ChoosePromoFlowInterruptedException : AppException
    {
        public readonly ChoosePromoResult Result;

        public ChoosePromoFlowInterruptedException(ChoosePromoResult result, string message)
            : base($"ChoosePromoInterruped with {result}. {message}")
        {
            Result = result;
        }
    }
}
