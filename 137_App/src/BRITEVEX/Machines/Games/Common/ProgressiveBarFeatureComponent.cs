// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Common.ProgressiveBarFeatureComponent (the progressive bar feature machine
// 458 appends) is used here but not held by this program. Its config and payments, which nothing here reads, are stored only.
using BRITEVEX.Machines.Slots.Games.Common.Features.MapProgressive;

namespace BRITEVEX.Machines.Games.Common
{
    public partial class ProgressiveBarFeatureComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public ProgressiveBarFeatureConfigDto ConfigDto { get; private set; }

        public ProgressiveBarFeaturePaymentsDto PaymentsDto { get; private set; }

        public void SetConfigDto(ProgressiveBarFeatureConfigDto configDto, ProgressiveBarFeaturePaymentsDto paymentsDto)
        {
            ConfigDto = configDto;
            PaymentsDto = paymentsDto;
        }
    }
}
