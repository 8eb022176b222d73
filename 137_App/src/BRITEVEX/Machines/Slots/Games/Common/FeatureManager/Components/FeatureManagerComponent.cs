// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components.FeatureManagerComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components
{
    public partial class FeatureManagerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual void AnalyzeResponse(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) { }
    }
}
