/*
 * Handles SKU id 117 with the base "SKU_117" state.
 */
namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public class PachinkoMfeRewardCustomizer : PachinkoRewardSimpleCustomizer
    {
        public override int SkuId => 117;
    }
}
