// The multi-engine reel events' engine (BRITEVEX.Machines.Slots.Components.MultiEngine.EngineInfo), written from its callers:
// the index of the engine whose reel event it is.
namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class EngineInfo
    {
        public EngineInfo() { }

        public EngineInfo(int index)
        {
            Index = index;
        }

        public virtual int Index { get; set; }
    }
}
