// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MutliEngineFakeAnticipatorActivatorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class MutliEngineFakeAnticipatorActivatorComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnticipatorActivatorComponentBase
    {
        public MutliEngineFakeAnticipatorActivatorComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent)
            : base(configComponent)
        {
        }
    }
}
