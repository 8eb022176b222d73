// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent is used here but not held by this program.
// The multi-engine response holder (IMultiEngineResponseHolder) as a slot component: each engine's part of the view
// reels and win lines, and which engines the response made active.
using System.Collections.Generic;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineResponseHolderComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase, IMultiEngineResponseHolder
    {
        public virtual bool[] ActiveEnginesFromResponse { get; set; }
        public virtual List<List<int>>[] SubViewReels { get; set; }
        public virtual List<Line>[] SubWinLines { get; set; }
    }
}
