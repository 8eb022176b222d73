/*
 * Chooses which reward SKU units to show from a set of bundles by ranking each unit with a
 * priority, where a lower number ranks higher. Set loads bundles keyed by id. Provide walks the
 * units of the requested bundles in order, keeps the first unit found for each priority, and
 * returns the best priorities up to the requested count. GetPriority ranks some SKU ids by their
 * attached data (mini-game type, card types, hero id). Other ids get a value from a fixed table,
 * or else MaxPriority plus the numeric SKU id.
 */
using System.Collections.Generic;
using System.Linq;
using SF.Common.Utils;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.Saga.Rewards
{
    public class SagaRewardsProvider
    {
        private const int WildCardPriority = 1;
        private const int AceCardPriority = 2;
        private const int GoldCardPriority = 3;
        private const int RegularCardPriority = 4;
        private const int LionMiniGamePriority = 5;
        private const int WolfMiniGamePriority = 6;
        private const int CoinsPriority = 7;
        private const int GemsPriority = 8;
        private const int PachinkoPriority = 9;
        private const int GameManiaPriority = 10;
        private const int LevelBoomPriority = 11;
        private const int MegaBonanzaPriority = 12;
        private const int StarDicePriority = 13;
        private const int MaxPriority = 100;

        /// <summary>
        /// Keyed by BundleModel.Id. Set rebuilds it, and Provide and HasJackpotDasBarSku only read
        /// it.
        /// </summary>
        private readonly Dictionary<string, BundleModel> _bundles = new Dictionary<string, BundleModel>();
        /// <summary>
        /// Fixed priorities for SKU ids that GetPriority does not rank by data. Two ids share
        /// MaxPriority, so Provide keeps at most one of them: whichever it meets first.
        /// </summary>
        private readonly Dictionary<string, int> _prioritiesPerSku = new Dictionary<string, int>
        {
            {"0", CoinsPriority},
            {"37", GemsPriority},
            {"146", PachinkoPriority},
            {"64", GameManiaPriority},
            {"27", LevelBoomPriority},
            {"26", MegaBonanzaPriority},
            {"35", StarDicePriority},
            {"200046", MaxPriority},
            {"200060", MaxPriority},
        };

        public void Set(BundleModel[] bundles)
        {
            // Clearing first makes each Set replace the previous bundles instead of merging with
            // them.
            _bundles.Clear();
            // Dictionary.Add throws on a duplicate Id, leaving the bundles added before it in
            // place.
            bundles.Each(b => _bundles.Add(b.Id, b));
        }

        public BundleSkuUnitModel[] Provide(string[] bundleIds, int count)
        {
            // One unit per priority. Units with equal priority collapse into the first one seen.
            var skuPerPriority = new Dictionary<int, BundleSkuUnitModel>();
            // An unknown id becomes BundleModel.Empty instead of throwing, so it contributes only
            // Empty's units.
            bundleIds
                .Select(id => _bundles.ContainsKey(id) ? _bundles[id] : BundleModel.Empty)
                .SelectMany(bundle => bundle.AllSkuUnits)
                .Each(sku => {
                    var priority = GetPriority(sku);
                    // A later unit with an already seen priority is dropped. For example, two
                    // regular cards from different bundles yield only the first.
                    if (!skuPerPriority.ContainsKey(priority))
                    {
                        skuPerPriority[priority] = sku;
                    }
                });
            // Sorts priorities ascending and takes count. For priorities {7, 4, 113} and count 2,
            // this returns the units for 4 then 7. A count of 0 returns an empty array.
            return skuPerPriority
                .Keys
                .OrderBy(k => k)
                .Take(count)
                .Select(k => skuPerPriority[k])
                .ToArray();
        }

        private int GetPriority(BundleSkuUnitModel sku)
        {
            switch (sku.SkuId)
            {
                case "74":
                    // Only the Wild mini-game type has its own priority. Other types break out to
                    // the fallback below.
                    switch (sku.GetData<SkuDataMiniGameModel>().Type)
                    {
                        case MiniGameType.Wild:
                            return WildCardPriority;
                    }
                    break;
                case "43":
                    // Missing additional data, or no ACE or GOLD card, gives RegularCardPriority.
                    // ACE is tested first, so a unit with both types ranks as ACE.
                    var info = sku.GetAdditionalData<SkuDataSlotoCardsInfoModel>();
                    if (info != null)
                    {
                        var cardTypes = info.CardTypes;
                        if (cardTypes.Any(card => card.Type == "ACE"))
                        {
                            return AceCardPriority;
                        }
                        if (cardTypes.Any(card => card.Type == "GOLD"))
                        {
                            return GoldCardPriority;
                        }
                    }
                    return RegularCardPriority;
                case "200002":
                    // Hero ids other than 1 and 2 break out to the fallback.
                    switch (sku.GetData<SkuDataHeroMiniGameModel>().HeroId)
                    {
                        case 1:
                            return LionMiniGamePriority;
                        case 2:
                            return WolfMiniGamePriority;
                    }
                    break;
            }
            
            // TryParse leaves skuId at 0 for a non-numeric id, so such an id outside the table
            // gets exactly MaxPriority. A numeric id such as "500" that is not in the table gets
            // 600.
            int.TryParse(sku.SkuId, out var skuId);
            return _prioritiesPerSku.ContainsKey(sku.SkuId)
                ? _prioritiesPerSku[sku.SkuId]
                : MaxPriority + skuId;
        }
        
        /// <summary>
        /// True only when the bundle id is known and one of its units has SKU id "200046". An
        /// unknown id returns false.
        /// </summary>
        public bool HasJackpotDasBarSku(string bundleId)
        {
            return _bundles.ContainsKey(bundleId)
                && _bundles[bundleId].AllSkuUnits.Any(sku => sku.SkuId == "200046");
        }
    }
}
