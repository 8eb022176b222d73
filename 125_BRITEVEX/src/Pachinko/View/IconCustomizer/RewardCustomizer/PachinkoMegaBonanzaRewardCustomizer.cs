/*
 * Handles SKU id 26 with the base "SKU_26" state.
 */
namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public class PachinkoMegaBonanzaRewardCustomizer : PachinkoRewardSimpleCustomizer
    {
        public override int SkuId => 26;
    }
}
