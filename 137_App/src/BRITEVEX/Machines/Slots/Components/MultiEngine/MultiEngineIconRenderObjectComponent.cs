// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconRenderObjectComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineIconRenderObjectComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual dynamic IconRenderObjects { get; set; }
        public virtual void SetIconComparerFactory(int arg0, global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.GroupIconComparerFactory arg1) { }
    }
}
