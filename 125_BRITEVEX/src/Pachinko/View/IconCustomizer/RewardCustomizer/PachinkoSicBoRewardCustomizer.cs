/*
 * Handles SKU id 115 with the base "SKU_115" state.
 */
namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public class PachinkoSicBoRewardCustomizer : PachinkoRewardSimpleCustomizer
    {
        public override int SkuId => 115;
    }
}
