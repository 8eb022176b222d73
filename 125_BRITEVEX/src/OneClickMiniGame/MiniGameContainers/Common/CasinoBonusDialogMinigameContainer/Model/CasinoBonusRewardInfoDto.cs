/*
 * Holds one reward entry: sku id, integer value and untyped extra data.
 */
namespace OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Model
{
    public class CasinoBonusRewardInfoDto
    {
        public int skuId;
        public int skuValue;
        public object skuData;
    }
}
