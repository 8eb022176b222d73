/*
 * Handles SKU id 35 with the base "SKU_35" state.
 */
namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public class PachinkoDiceRewardCustomizer : PachinkoRewardSimpleCustomizer
    {
        public override int SkuId => 35;
    }
}
