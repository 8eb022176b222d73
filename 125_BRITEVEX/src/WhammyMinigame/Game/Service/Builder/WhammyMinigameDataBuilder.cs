/*
 * Turns bonus-game API DTOs into minigame models. For a preview, each item's JSON info is parsed
 * and the item is joined to the combination whose first feature id matches, taking its rewards.
 * The asset id comes from the info JSON. For a play result, the first selected item is joined the
 * same way. Each reward DTO becomes a SkuModel plus a typed reward value.
 */
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto.V1;
using Monosyne.Ext;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SF.Common.Model;
using BRITEVEX.SkuHandler.API.Builder;
using BRITEVEX.SkuHandler.API.Dto;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.WhammyMinigame.Game.Service.Model;

namespace BRITEVEX.WhammyMinigame.Game.Service.Builder
{
    public class WhammyMinigameDataBuilder : IWhammyMinigameDataBuilder
    {
        private readonly ISkuDataBuilder _skuDataBuilder;

        public WhammyMinigameDataBuilder(ISkuDataBuilder skuDataBuilder)
        {
            _skuDataBuilder = skuDataBuilder;
        }
        
        public WhammyMinigameItemsModel BuildItemsModel(BonusGameApiPreviewDto dto)
        {
            // A null dto gives a model whose Items list is empty, so IsEmpty is true.
            if(dto == null)
                return new WhammyMinigameItemsModel();
     
            var gameItems = ExtractItems(dto.items);
            // ToList runs the lazy Select once; otherwise each First in the loop would rebuild
            // every combination and its sku data again.
            var gameCombinations = ExtractCombinations(dto.combinations).ToList();

            var items = new List<WhammyMinigameItemModel>();
            foreach(var item in gameItems)
            {
                // First throws if no combination has the item's feature id. An item with no
                // "feature" key gets -1, so it needs a combination with feature -1. If several
                // match, the first one wins.
                var rewards = gameCombinations.First(c => c.FeatureId == item.Info.FeatureId).Rewards;
                items.Add(new WhammyMinigameItemModel(item.Id, item.Info.Selected, rewards));
            }

            return new WhammyMinigameItemsModel(GetAssetId(dto.info), items);
        }
        
        public WhammyMinigamePlayModel BuildPlayModel(BonusGameApiPlayDto dto)
        {
            if(dto == null)
                return new WhammyMinigamePlayModel();
            
            // Unlike a null dto, this gives a non-empty play model whose WinItem has IsEmpty set.
            if (dto.selectedItems == null)
                return new WhammyMinigamePlayModel(new WhammyMinigameItemModel());
            
            var gameItems = ExtractItems(dto.selectedItems);
            // Left lazy here, so First builds rewards only for the combinations up to and
            // including the match.
            var gameCombinations = ExtractCombinations(dto.combinations);

            // Throws if no item has "selected" set to true.
            var item = gameItems.First(i => i.Info.Selected);
            var rewards = gameCombinations.First(c => c.FeatureId == item.Info.FeatureId).Rewards;

            return new WhammyMinigamePlayModel(new WhammyMinigameItemModel(item.Id, item.Info.Selected, rewards));
        }

        private IEnumerable<GameItem> ExtractItems(ItemDto[] itemDtos)
        {
            return itemDtos.Select(Build);
        }

        public GameItem Build(ItemDto itemDto)
        {
            // These are used when a key is missing or null. For example, info {"feature":3} gives
            // active true, feature 3 and selected false.
            var defaultInfo = new {active = true, feature = -1, selected = false};
            // info is rendered with ToString and parsed again, so its text must be a JSON object.
            var info = JObject.Parse(itemDto.info.ToString());

            var gameInfo = new GameItemInfo(info.Value<bool?>("active") ?? defaultInfo.active,
                info.Value<int?>("feature") ?? defaultInfo.feature,
                info.Value<bool?>("selected") ?? defaultInfo.selected);
            return new GameItem(itemDto.itemId, gameInfo);
        }

        private IEnumerable<GameCombination> ExtractCombinations(CombinationDto[] combinationDtos)
        {
            // Only the first feature's id is kept; an empty features array throws here.
            return combinationDtos.Select(c => new GameCombination(CreateCombinationRewards(c.combinationId, c.rewards), c.combinationId, c.features[0].id));
        }

        private WhammyMinigameRewardsModel CreateCombinationRewards(int combinationId, RewardDto[] dtos)
        {
            // With null rewards, the result holds a single Other reward of 0, no sku models, and
            // the same asset-name pattern.
            if (dtos != null)
            {
                var rewardModels = new List<WhammyMinigameRewardModel>();
                var skuList = new List<SkuModel>();
                foreach (var dto in dtos)
                {                    
                    var skuModel = GetSkuModel(dto);
                    // Rewards and skuList stay index-aligned: entry i in each comes from the same
                    // dto.
                    var rewardType = GetRewardType(skuModel.SkuId);
                    var rewardValue = GetRewardValue(rewardType, dto);
                    rewardModels.Add(new WhammyMinigameRewardModel(rewardType, rewardValue));
                    skuList.Add(skuModel); 
                }
                // For example, combinationId 5 gives "space5".
                string assetName = "space" + combinationId;
                return new WhammyMinigameRewardsModel(rewardModels, skuList, assetName);
            }

            return new WhammyMinigameRewardsModel
            (
                new List<WhammyMinigameRewardModel> { new WhammyMinigameRewardModel(WhammyMinigameRewardType.Other, 0) },
                new List<SkuModel>(),
                "space" + combinationId
            );
        }

        /// <summary>
        /// Only "0" and "37" are mapped; any other sku id gives Other.
        /// </summary>
        private WhammyMinigameRewardType GetRewardType(string skuId)
        {
            switch (skuId)
            {
                case "0":
                    return WhammyMinigameRewardType.Coins;
                case "37":
                    return WhammyMinigameRewardType.Gems;
                default:
                    return WhammyMinigameRewardType.Other;
            }
        }

        /// <summary>
        /// Reads simpleValues.assetId from the info JSON; if either level is missing, the result is
        /// an empty string.
        /// </summary>
        private string GetAssetId(object info)
        {
            var definer = new { simpleValues = new { assetId = string.Empty}};
            var result = JsonConvert.DeserializeAnonymousType(info.ToString(), definer);

            return result.simpleValues?.assetId ?? string.Empty;
        }
        
        /// <summary>
        /// For example, a coin reward with value 1000 gives 1000. Gems read "amount" from the info
        /// JSON, and other types give 0.
        /// </summary>
        private static double GetRewardValue(WhammyMinigameRewardType type, RewardDto dto)
        {
            switch (type)
            {
                case WhammyMinigameRewardType.Coins:
                    return dto.value;
                case WhammyMinigameRewardType.Gems:
                case WhammyMinigameRewardType.Goods:
                    return GetGoodsAmount(dto.info);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// A missing "amount" key leaves the default of 0.0.
        /// </summary>
        private static double GetGoodsAmount(object info)
        {
            var definer = new { amount = 0.0 };
            var result = JsonConvert.DeserializeAnonymousType(info.ToString(), definer);

            return result.amount;
        }

        /// <summary>
        /// For non-COINS rewards, dto.value holds the sku id: it is cast to long, then to SkuId,
        /// and its ToStringSku text becomes both the model id and what GetRewardType matches. The
        /// "COINS" check is case-sensitive.
        /// </summary>
        private SkuModel GetSkuModel(RewardDto dto)
        {
            if (dto.type == "COINS")
            {
                //Hardcoding because in new WhammyMinigame award type = Coins; sku = 0, type = COINS;
                var coinSkuData = _skuDataBuilder.BuildSkuData("0", new SkuDataDto { amount = dto.value });
                return new SkuModel("0", coinSkuData);
            }
            var skuId = (SkuId)(long) dto.value;
            var skuData = JsonConvert.DeserializeObject<SkuDataDto>(dto.info.ToString());
            var skuDataModel = _skuDataBuilder.BuildSkuData(skuId.ToStringSku(), skuData);
            return new SkuModel(skuId.ToStringSku(), skuDataModel);
        }
    }
        
    /// <summary>
    /// One parsed item: the server item id plus its decoded info flags.
    /// </summary>
    public class GameItem
    {
        public GameItem(int id, GameItemInfo info)
        {
            Id = id;
            Info = info;
        }
        
        public int Id { get; }
        public GameItemInfo Info { get; }
    }

    /// <summary>
    /// One combination, with its built rewards and the feature id items are matched on.
    /// </summary>
    public class GameCombination
    {
        public GameCombination(WhammyMinigameRewardsModel rewards, int combinationId, int featureId)
        {
            CombinationId = combinationId;
            FeatureId = featureId;
            Rewards = rewards;
        }

        public WhammyMinigameRewardsModel Rewards { get; }
        public int CombinationId { get; }
        public int FeatureId { get; }
    }
    
    public class GameItemInfo
    {
        public GameItemInfo(bool active, int feature, bool selected)
        {
            Active = active;
            FeatureId = feature;
            Selected = selected;
        }
        
        public bool Active { get; }
        public int FeatureId { get; }
        public bool Selected { get; }
    }
}
