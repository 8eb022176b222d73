using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Components.SpinActivityNotification.CustomEventsHandling
{
    /// <summary>
    /// Any event that is defined in progressive/jackpot lib that represent that progressive/jackpot is finished.
    /// Some games don't have proper feature messages to trigger all jackpots,
    /// so implementation of IsProgressiveFinishedPredicate should rely on some events from progressive/jackpot lib.
    /// </summary>
    public class OldProgressiveFinishedEvent : IEvent
    {

    }
}
