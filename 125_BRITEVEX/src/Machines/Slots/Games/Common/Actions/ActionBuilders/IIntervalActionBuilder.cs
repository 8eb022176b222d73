/*
 * Builds and returns one Monosyne interval action on request.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders
{
    public interface IIntervalActionBuilder
    {
        AbstractIntervalAction BuildAnimation();
    }
}
