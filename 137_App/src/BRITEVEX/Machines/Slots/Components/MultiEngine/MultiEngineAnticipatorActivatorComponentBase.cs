// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnticipatorActivatorComponentBase is used here but not held by this program.
// The multi-engine machines' anticipator activators as a slot component: one activator per reel engine.
namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineAnticipatorActivatorComponentBase : global::BRITEVEX.Machines.Slots.Components.AnticipatorActivatorComponent
    {
        public virtual global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.IReelAnimationActivator> AnticipatorActivators { get; set; }
    }
}
