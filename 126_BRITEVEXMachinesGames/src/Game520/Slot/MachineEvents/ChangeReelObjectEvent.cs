/*
 * Slot event carrying an engine index, dispatched after that engine's view reels are prepared.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Games.Game520.Slot.MachineEvents
{
    public class ChangeReelObjectEvent : IEvent
    {
        public ChangeReelObjectEvent(int engineIndex)
        {
            EngineIndex = engineIndex;
        }

        public int EngineIndex { get; }
    }
}
