// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Files.Code.MachinesSkuMania.MachinesSkuManiaExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Files.Code.MachinesSkuMania
{
    public static partial class MachinesSkuManiaExtensions
    {
        public static void OnStart<TT>(this global::BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations.IconWatermarksAnimationComponentBase<TT> self) { }
        public static void OnStop<TT>(this global::BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations.IconWatermarksAnimationComponentBase<TT> self) { }
    }
}
