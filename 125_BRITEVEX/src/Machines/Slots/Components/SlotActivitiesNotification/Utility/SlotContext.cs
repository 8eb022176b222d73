/*
 * Immutable pair of current and previous spin responses passed to every predicate. The predicates
 * shown read only CurrentResponse.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;

public class SlotContext
{
    public readonly SpinResponseEx CurrentResponse;
    public readonly SpinResponseEx PreviousResponse;

    public SlotContext(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
    {
        CurrentResponse = currentResponse;
        PreviousResponse = previousResponse;
    }
}
