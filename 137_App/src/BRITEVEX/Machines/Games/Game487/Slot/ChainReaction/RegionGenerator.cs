// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game487.Slot.ChainReaction.RegionGenerator is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game487.Slot.ChainReaction
{
    public partial class RegionGenerator
    {
        public virtual dynamic GetAllRegions(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> arg0) => default;
    }
}
