// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Common.WaitCloseMapComponent is used here but not held by this program.
// The feature (IFeature) machine 458 appends and its spin animations start as "WaitCloseMapFeature" before its bonus
// game: it waits for the progress map to close. No event in the tree tells the map closed, so it is done (idle) at once.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;

namespace BRITEVEX.Machines.Games.Common
{
    public partial class WaitCloseMapComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase, IFeature
    {
        public FeatureIdentifier Identifier { get; } = new FeatureIdentifier("WaitCloseMapFeature", 0);

        public FeatureStatus Status { get; } = new FeatureStatus();

        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
        }

        public void Run(string actionName = null) => Status.State = FeatureState.Idle;

        public void TrySkip()
        {
        }
    }
}
