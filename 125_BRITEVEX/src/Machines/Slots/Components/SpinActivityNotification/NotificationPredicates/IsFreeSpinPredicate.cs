/*
 * Flags a free spin when the response says the next spin will be free, which describes what
 * follows this response.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.CustomEventsHandling;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.NotificationPredicates.Contract;

namespace BRITEVEX.Machines.Slots.Components.SpinActivityNotification.NotificationPredicates
{
    public class IsFreeSpinPredicate : ISpinActivityEvaluatorPredicate
    {
        public bool Evaluate(SpinResponseEx currentResponse, SpinActivityDto spinActivityDto)
        {
            // Spin must be non-null.
            return currentResponse.Spin.NextSpinWillBeFreeSpin;
        }
    }
}
