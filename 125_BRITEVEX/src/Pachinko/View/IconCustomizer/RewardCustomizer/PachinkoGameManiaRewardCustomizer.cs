/*
 * Handles SKU id 64 with the base "SKU_64" state.
 */
namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public class PachinkoGameManiaRewardCustomizer : PachinkoRewardSimpleCustomizer
    {
        public override int SkuId => 64;
    }
}
