/*
 * Handles SKU id 42 with the base "SKU_42" state.
 */
namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public class PachinkoPiggyRewardCustomizer : PachinkoRewardSimpleCustomizer
    {
        public override int SkuId => 42;
    }
}
