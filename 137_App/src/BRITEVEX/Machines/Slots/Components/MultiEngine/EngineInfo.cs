// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.EngineInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class EngineInfo
    {
        public virtual int Index { get; set; }
    }
}
