// Written from the program's callers: BRITEVEX.Machines.Constants.DataDrivenRespinAnimationComponentBaseOld is used here but not held by this program.
// The older data-driven respin animation base: the respin animation component under its former name.

namespace BRITEVEX.Machines.Constants
{
    public class DataDrivenRespinAnimationComponentBaseOld : global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenRespinAnimationComponentBase
    {
        public DataDrivenRespinAnimationComponentBaseOld(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, global::BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent artEngineComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artEngineComponent)
        {
        }
    }
}
