// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineResponseHolderComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual bool[] ActiveEnginesFromResponse { get; set; }
        public virtual dynamic SubViewReels { get; set; }
    }
}
