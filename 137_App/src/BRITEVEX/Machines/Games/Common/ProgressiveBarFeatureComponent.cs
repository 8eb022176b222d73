// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Common.ProgressiveBarFeatureComponent (the progressive bar feature machine
// 458 appends as a feature, IFeature) is used here but not held by this program. Its config and payments are stored; the
// bar they configure (its scenes, action builder, payments) is in no file and no caller shows it, so the feature is off
// when run. Its id is the one 444's bar has and 458's retrigger and segmentation name (Civil3Constants.ProgressiveMeterFeatureId).
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;
using BRITEVEX.Machines.Slots.Games.Common.Features.MapProgressive;

namespace BRITEVEX.Machines.Games.Common
{
    public partial class ProgressiveBarFeatureComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase, IFeature
    {
        public ProgressiveBarFeatureConfigDto ConfigDto { get; private set; }

        public ProgressiveBarFeaturePaymentsDto PaymentsDto { get; private set; }

        public FeatureIdentifier Identifier { get; } = new FeatureIdentifier("ProgressiveBarFeature", 0);

        public FeatureStatus Status { get; } = new FeatureStatus();

        public void SetConfigDto(ProgressiveBarFeatureConfigDto configDto, ProgressiveBarFeaturePaymentsDto paymentsDto)
        {
            ConfigDto = configDto;
            PaymentsDto = paymentsDto;
        }

        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
        }

        public void Run(string actionName = null) => Status.State = FeatureState.Off;

        public void TrySkip()
        {
        }
    }
}
