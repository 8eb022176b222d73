/*
 * Turns a trophies state model, per-trophy asset models, an eligibility flag and bundle rewards
 * into one panel view-data entry per trophy, in the order of TrophiesInfos. For each trophy it
 * gets reward amounts from the SKU parser and takes display details from that trophy's asset
 * model. It then adjusts the trophy's state for eligibility.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Api.Model;
using BRITEVEX.Trophies.MainPanel.Model;
using BRITEVEX.Trophies.Reward;
using BRITEVEX.Trophies.Reward.Service;

namespace BRITEVEX.Trophies.MainPanel.Builder
{
    public class TrophiesPanelViewDataBuilder : ITrophiesPanelViewDataBuilder
    {
        readonly ITrophiesSkuParser _skuParser;

        public TrophiesPanelViewDataBuilder(ITrophiesSkuParser skuParser)
        {
            _skuParser = skuParser;
        }

        public async Task<IReadOnlyList<TrophiesPanelViewData>> Build(TrophiesStateModel stateModel,
                                                                      IReadOnlyDictionary<long, TrophiesDynamicAssetsModel>
                                                                          assetModels,
                                                                      bool eligibility,
                                                                      Dictionary<string, List<BundleSkuUnitModel>>
                                                                          rewards)
        {
            var result = new List<TrophiesPanelViewData>();

            foreach (var trophyInfo in stateModel.TrophiesInfos)
            {
                var skuRewards = new List<TrophiesRewardSku>();

                // Rewards are looked up by the string form of the bundle id, which must match the
                // keys the rewards dictionary was built with. A trophy with no bundle id, or with
                // an id missing from the dictionary, gets an empty reward list.
                if (trophyInfo.BundleId.HasValue)
                {
                    var bundleId = trophyInfo.BundleId.ToString();

                    if (rewards.ContainsKey(bundleId))
                    {
                        foreach (var skuUnit in rewards[bundleId])
                        {
                            // Amounts are awaited one at a time, so the rewards keep the bundle's
                            // SKU order.
                            var skuAmount = await _skuParser.GetAmount(skuUnit);

                            skuRewards.Add(new TrophiesRewardSku(skuUnit.SkuId, skuAmount, skuUnit));
                        }
                    }
                }

                // Every trophy index must have an entry in assetModels, because this indexer gives
                // no fallback.
                var assetModel = assetModels[trophyInfo.Index];
                var title = assetModel.Title ?? string.Empty;

                string mask = string.Empty;
                bool useImg = false;
                bool useExpand = false;

                // A locked trophy shows only its title and image URL; the image flag and expand
                // button stay off, and the description stays empty.
                if (trophyInfo.State != TrophiesState.Locked)
                {
                    useImg = assetModel.UseImg;
                    useExpand = assetModel.UseExpand;
                    mask = assetModel.DescriptionResource;
                }

                // Only Available becomes NoEligible when eligibility is false. For example, a
                // Locked trophy stays Locked, and an Available one shows NoEligible.
                var trophiesState = !eligibility && trophyInfo.State == TrophiesState.Available
                    ? TrophiesState.NoEligible
                    : trophyInfo.State;

                result.Add(new TrophiesPanelViewData
                {
                    TrophiesIndex = trophyInfo.Index,
                    State = trophiesState,
                    CollectedCount = trophyInfo.EarnedTimes,
                    ProgressAmount = trophyInfo.Progress,
                    LastCollectedDate = trophyInfo.EarnedTs,
                    TrophyGroup = stateModel.Group,
                    Rewards = skuRewards,
                    TrophiesType = trophyInfo.Type,
                    Title = title,
                    UseImg = useImg,
                    DescriptionResource = mask,
                    ShowExpandBtn = useExpand,
                    ImageUrl = assetModel.ImageUrl,
                    Eligibility = eligibility
                });
            }

            return result;
        }
    }
}
