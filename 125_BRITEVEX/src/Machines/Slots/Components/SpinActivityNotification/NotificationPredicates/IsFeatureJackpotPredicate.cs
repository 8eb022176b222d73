/*
 * Flags a feature jackpot when the response carries a jackpot token id.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.NotificationPredicates.Contract;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.CustomEventsHandling;

namespace BRITEVEX.Machines.Slots.Components.SpinActivityNotification.NotificationPredicates
{
    public class IsFeatureJackpotPredicate : ISpinActivityEvaluatorPredicate
    {
        public bool Evaluate(SpinResponseEx currentResponse, SpinActivityDto spinActivityDto)
        {
            // Features and Features.Jackpot must be non-null. Only TokenId is tested.
            return currentResponse.Features.Jackpot.TokenId != null;
        }
    }
}
