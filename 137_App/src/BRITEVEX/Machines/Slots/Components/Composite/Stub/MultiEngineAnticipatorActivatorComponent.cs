// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Composite.Stub.MultiEngineAnticipatorActivatorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Composite.Stub
{
    public partial class MultiEngineAnticipatorActivatorComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnticipatorActivatorComponentBase
    {
        public MultiEngineAnticipatorActivatorComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent)
            : base(configComponent)
        {
        }
    }
}
