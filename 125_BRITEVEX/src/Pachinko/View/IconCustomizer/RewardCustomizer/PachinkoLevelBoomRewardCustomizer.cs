/*
 * Handles SKU id 27 with the base "SKU_27" state.
 */
namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public class PachinkoLevelBoomRewardCustomizer : PachinkoRewardSimpleCustomizer
    {
        public override int SkuId => 27;
    }
}
