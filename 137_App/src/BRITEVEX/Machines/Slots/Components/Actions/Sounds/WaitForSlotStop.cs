// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.WaitForSlotStop is used here but not held by this program.
// Done when the reel engine's reels have all stopped.
using ReelsEngine;
using ReelsEngine.BaseGame;

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public class WaitForSlotStop : WaitForEventAction
    {
        public WaitForSlotStop(ReelEngine engine)
            : base(h => engine.SlotsStoped += h, h => engine.SlotsStoped -= h)
        {
        }
    }
}
