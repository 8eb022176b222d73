/*
 * Maps each SKU id to the customizer that fills in an icon's state and text. It offers one
 * lookup-and-apply call that both icon factories use to decide whether a loaded view can show a
 * reward.
 */
using System.Collections.Generic;
using SF.Common.Model;
using BRITEVEX.CasinoGuard.SKUsIcons.IconsCustomizer.Skus;
using BRITEVEX.CasinoGuard.SKUsIcons.View.Interface;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.CasinoGuard.SKUsIcons.IconsCustomizer
{
    public static class CasinoGuardSkuIconCustomizer
    {
        /// <summary>
        /// Nine ids are covered. Coins alone gets shorthand amount text, Cards gets the card
        /// customizer, and the rest get plain amount or duration text. The dictionary is public and
        /// static, so any change to it affects every caller.
        /// </summary>
        public static readonly Dictionary<SkuId, ICasinoGuardSkuCustomizer> Customizers = new Dictionary<SkuId, ICasinoGuardSkuCustomizer>
        {
            {SkuId.Coins, new CasinoGuardSkuWithAmountShorthandCustomizer()},
            {SkuId.ClanPoints, new CasinoGuardSkuWithAmountCustomizer()},
            {SkuId.RoyalTickets, new CasinoGuardSkuWithAmountCustomizer()},
            {SkuId.BattlePass, new CasinoGuardSkuWithAmountCustomizer()},
            {SkuId.BattlePassDouble, new CasinoGuardSkuWithDurationCustomizer()},
            {SkuId.BookOfUnknownDouble, new CasinoGuardSkuWithDurationCustomizer()},
            {SkuId.BookOfUnknown, new CasinoGuardSkuWithDurationCustomizer()},
            {SkuId.Cards, new CasinoGuardSkuCardsCustomizer()},
            {SkuId.MissionsDoubleIncome, new CasinoGuardSkuWithDurationCustomizer()}
        };

        public static bool TryCustomizeSkuIcon(SkuId skuId, SkuDataModelBase skuData, ICasinoGuardSkuIcon icon)
        {
            ICasinoGuardSkuCustomizer iconCustomizer;
            // The && short-circuits: an id with no entry returns false without calling any
            // customizer, and the factories treat that as a failed customization.
            return Customizers.TryGetValue(skuId, out iconCustomizer) && iconCustomizer.TryCustomize(skuId, skuData, icon);
        }
    }
}
