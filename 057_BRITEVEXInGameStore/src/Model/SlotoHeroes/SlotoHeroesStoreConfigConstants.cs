/*
 * Links SlotoHeroes purchase types to box type strings in both directions through one lookup
 * table, with ComingSoonBox as the fallback purchase type.
 */
using System.Collections.Generic;

namespace BRITEVEX.InGameStore.Model.SlotoHeroes
{
    public class SlotoHeroesStoreConfigConstants
    {
        /// <summary>
        /// Public and not readonly, so it can be reassigned at runtime; GetPurchaseType returns
        /// whatever it holds.
        /// </summary>
        public static SlotoHeroesStorePurchaseTypeEnum ComingSoon = SlotoHeroesStorePurchaseTypeEnum.ComingSoonBox;
        
        // use it if you need to add connection between slotoheroes purchase types and boxes types
        private static readonly Dictionary<SlotoHeroesStorePurchaseTypeEnum, string> _purchaseTypeToBoxTypeMap = new Dictionary<SlotoHeroesStorePurchaseTypeEnum, string>()
        {
            { SlotoHeroesStorePurchaseTypeEnum.SilverLionBox , "slotoheroes_silverlion"}
        };
        
        /// <summary>
        /// A purchase type without an entry gives an empty string.
        /// </summary>
        public static string GetBoxType(SlotoHeroesStorePurchaseTypeEnum purchaseType)
        {
            return _purchaseTypeToBoxTypeMap.ContainsKey(purchaseType) ? _purchaseTypeToBoxTypeMap[purchaseType] : string.Empty;
        }
        
        /// <summary>
        /// Searches the table linearly by value; the first entry whose box type matches wins, and
        /// an unmatched or null string gives ComingSoon.
        /// </summary>
        public static SlotoHeroesStorePurchaseTypeEnum GetPurchaseType(string boxType)
        {
            foreach (var item in _purchaseTypeToBoxTypeMap)
            {
                if (item.Value == boxType)
                {
                    return item.Key;
                }
            }

            return ComingSoon;
        }
    }
}
