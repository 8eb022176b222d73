using System.Collections.Generic;
using System.Linq;
using SF.Common.Model;
using BRITEVEX.PlayerProfile.Stash.Common;
using BRITEVEX.PlayerProfile.Stash.Model.Dto;
using BRITEVEX.PlayerProfile.Stash.Model.Dto.StarterKit;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;

namespace BRITEVEX.PlayerProfile.Stash.Model.Builder
{
    /// <summary>
    /// Builds the stash from the profile's data, one item per source in their order: an item count (boosters, extra
    /// picks), the tokens ("snakes-and-ladders"), the currency balance ("sloto-bucks-stash"), and each starter kit
    /// ("starter-kit"). A milestone kit is shown by its own artwork; its rewards are kept for its tooltip. Data of any
    /// other type is not an item of the stash.
    /// </summary>
    public class StashPageModelBuilder : IStashPageModelBuilder
    {
        public StashPageModel Build(IEnumerable<PlayerProfileDetailsDataSourceDto> badgeItemDataListDto)
        {
            var items = new List<StashItemModel>();
            foreach (var source in badgeItemDataListDto ?? Enumerable.Empty<PlayerProfileDetailsDataSourceDto>())
            {
                switch (source?.data)
                {
                    case PlayerProfileStashDataDto item:
                        items.Add(new StashItemModel(item.skuId, item.count));
                        break;
                    case PlayerProfileStashTokensDataDto tokens:
                        items.Add(new StashItemModel(tokens.skuId, tokens.tokens));
                        break;
                    case PlayerProfileStashCurrencyDataDto currency:
                        items.Add(new StashItemModel(currency.skuId, currency.balance));
                        break;
                    case PlayerProfileStashBalanceDataDto balance when balance.kits != null:
                        items.AddRange(balance.kits.Where(k => k != null).Select(BuildStarterKit));
                        break;
                }
            }

            return new StashPageModel(items);
        }

        private static StashItemModel BuildStarterKit(StarterKitDto kit)
        {
            var assetId = kit.type == StarterKitType.Milestone ? kit.clientInfo?.assetId : null;
            var rewards = (kit.rewards ?? new StarterKitRewardDto[0])
                .Select(r => new StashItemRewardModel(r.skuId,
                    new StashItemRewardSkuDataModel(r.skuData?.packageId ?? 0, r.skuData?.amount ?? 0)))
                .ToList();
            return new StashItemModel(kit.skuId, kit.count, assetId, rewards);
        }
    }
}
