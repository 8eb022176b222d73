/*
 * Handles SKU id 118 with the base "SKU_118" state.
 */
namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public class PachinkoPiggyPinataRewardCustomizer : PachinkoRewardSimpleCustomizer
    {
        public override int SkuId => 118;
    }
}
