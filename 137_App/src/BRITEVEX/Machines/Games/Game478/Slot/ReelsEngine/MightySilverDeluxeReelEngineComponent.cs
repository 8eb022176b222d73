// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game478.Slot.ReelsEngine.MightySilverDeluxeReelEngineComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game478.Slot.ReelsEngine
{
    public partial class MightySilverDeluxeReelEngineComponent
    {
        public virtual dynamic ReelEngines { get; set; }
    }
}
