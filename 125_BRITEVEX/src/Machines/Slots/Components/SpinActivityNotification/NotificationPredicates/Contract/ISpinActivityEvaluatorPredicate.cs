/*
 * Contract for one spin activity condition: Evaluate checks the current spin response against a
 * spin activity description and returns whether the condition holds.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.CustomEventsHandling;

namespace BRITEVEX.Machines.Slots.Components.SpinActivityNotification.NotificationPredicates.Contract
{
    public interface ISpinActivityEvaluatorPredicate
    {
        bool Evaluate(
            SpinResponseEx currentResponse,
            SpinActivityDto spinActivityDto);
    }
}
