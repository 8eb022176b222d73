// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.AssetsBinding.PaymentPageTemplateBenefitDataSlotMissionsPowerUpModel is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.AssetsBinding
{
    public partial class PaymentPageTemplateBenefitDataSlotMissionsPowerUpModel
    {
        public virtual dynamic Spins { get; set; }
    }
}
