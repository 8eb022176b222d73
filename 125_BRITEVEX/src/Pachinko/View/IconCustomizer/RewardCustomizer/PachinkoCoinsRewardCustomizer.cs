/*
 * Handles SKU id 0 with the base "SKU_0" state.
 */
namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public class PachinkoCoinsRewardCustomizer : PachinkoRewardSimpleCustomizer
    {
        public override int SkuId => 0;
    }
}
