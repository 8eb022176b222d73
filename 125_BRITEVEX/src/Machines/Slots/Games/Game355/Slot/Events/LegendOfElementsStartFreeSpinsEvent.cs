/*
 * Carries a three-int tuple from the end-bonus handler to the start-free-spins popup, which reads
 * it as two icon states and a count.
 */
using System;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.Events
{
    internal class LegendOfElementsStartFreeSpinsEvent : IEvent
    {
        public readonly Tuple<int, int, int> StateIndexes;

        public LegendOfElementsStartFreeSpinsEvent(Tuple<int, int, int> stateIndexes)
        {
            this.StateIndexes = stateIndexes;
        }
    }
}
