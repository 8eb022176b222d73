// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorReelConfigComponent is used here
// but not held by this program: machine 481's reel configuration (the multi-engine one), which the machine sets up when configured.
using BRITEVEX.Machines.Slots.Components.MultiEngine;

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public class SamuraiHonorReelConfigComponent : MultiEngineReelConfigComponent
    {
        public void InitReelConfig()
        {
        }
    }
}
