/*
 * Groups a bonus type, the seconds left until the next bonus and its SKU units into read-only
 * fields that are set once by the constructor.
 */
using BRITEVEX.Bonuses.API.Models;

namespace BRITEVEX.RegularBonus.API.Model
{
    public class RegularBonusModel
    {
        /// <summary>
        /// Empty is one shared instance with a zero bonus type value, zero seconds and a
        /// zero-length SKU array.
        /// </summary>
        public static readonly RegularBonusModel Empty = new RegularBonusModel(0, 0, System.Array.Empty<RegularBonusSkuModel>());

        public readonly BonusTypeId BonusTypeId;
        public readonly double TimeToNextBonusInSec;
        public readonly RegularBonusSkuModel[] SkuUnits;

        public RegularBonusModel(BonusTypeId bonusTypeId, double timeToNextBonusInSec,
            RegularBonusSkuModel[] skuUnits)
        {
            BonusTypeId = bonusTypeId;
            TimeToNextBonusInSec = timeToNextBonusInSec;
            SkuUnits = skuUnits;
        }
    }
}
