/*
 * A reward's SKU id, its SKU data (either a card model or the SKU builder's output) and its bonus
 * id.
 */
using SF.Common.Model;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.CasinoGuard.Model
{
    public class CasinoGuardRewardModel
    {
        public readonly SkuId SkuId;
        public readonly SkuDataModelBase SkuDataModelBase;
        public readonly string BonusId;

        public CasinoGuardRewardModel(SkuId skuId, SkuDataModelBase skuDataModelBase, string bonusId)
        {
            SkuId = skuId;
            SkuDataModelBase = skuDataModelBase;
            BonusId = bonusId;
        }

        /// <summary>
        /// True only when a non-empty bonus id was supplied; a null or empty bonus id means the
        /// reward was not granted.
        /// </summary>
        public bool IsRewarded()
        {
            return !string.IsNullOrEmpty(BonusId);
        }
    }
}
