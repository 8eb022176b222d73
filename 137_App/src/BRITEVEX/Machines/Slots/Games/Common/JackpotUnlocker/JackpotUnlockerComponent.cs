// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.JackpotUnlocker.JackpotUnlockerComponent is used here but not held by
// this program (machines 411 and 443 append it and hand it their configuration). The configuration, which nothing in the tree reads, is
// stored only.

namespace BRITEVEX.Machines.Slots.Games.Common.JackpotUnlocker
{
    public class JackpotUnlockerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public JackpotUnlockerComponentConfiguration Configuration { get; set; }
    }
}
