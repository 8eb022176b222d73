/*
 * Turns stamp card payload DTOs and card models into StampRewardModel and StampMiniGameModel
 * values. Every public reward builder except the preview one rejects null input with a logged
 * error and returns StampRewardModel.Empty. The stamp-receive and full mini game paths share
 * BuildInternal, which adds the expiry from the date time service, the game id and the stamp
 * types. Mini games are built item by item, dropping items of unknown type or without usable
 * rewards, and become StampMiniGameModel.Empty when nothing is left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using Monosyne.Ext;
using SF.Common.Time;
using BRITEVEX.SkuHandler.API.Builder;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.Api.Dto;
using BRITEVEX.StampCards.Dto;
using XLog;

namespace BRITEVEX.StampCards.Model.Builder
{
    public class StampMiniGameModelBuilder : IStampMiniGameModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StampMiniGameModelBuilder));

        private readonly ISkuDataBuilder _skuDataBuilder;
        private readonly IDateTimeService _dateTimeService;

        public StampMiniGameModelBuilder(ISkuDataBuilder skuDataBuilder, IDateTimeService dateTimeService)
        {
            _skuDataBuilder = skuDataBuilder;
            _dateTimeService = dateTimeService;
        }

        public StampRewardModel BuildRewardModelForStampReceive(StampCardsRewardPayloadDto dto)
        {
            if (dto == null)
            {
                Log.Error("Can not BuildPreview model. dto == null");
                return StampRewardModel.Empty;
            }

            // Both games are built as Regular. A missing minigamePreview makes both arguments
            // null, so each comes back as StampMiniGameModel.Empty.
            var previousMinigameModel = BuildMiniGame(dto.minigamePreview?.previousGame, StampMiniGameType.Regular);
            var currentMinigameModel = BuildMiniGame(dto.minigamePreview?.currentGame, StampMiniGameType.Regular);
            return BuildInternal(dto, previousMinigameModel, currentMinigameModel);
        }

        /// <summary>
        /// Like the stamp-receive builder, but the current game is supplied instead of built from
        /// the DTO. A null current game, or one equal to StampMiniGameModel.Empty, is rejected with
        /// a logged error.
        /// </summary>
        public StampRewardModel BuildMiniGameFull(StampCardsRewardPayloadDto dto, StampMiniGameModel currentMiniGameModel)
        {
            if (dto == null)
            {
                Log.Error("Can not BuildMiniGameFull model. dto == null");
                return StampRewardModel.Empty;
            }

            if (currentMiniGameModel == null || currentMiniGameModel == StampMiniGameModel.Empty)
            {
                Log.Error("Can not BuildMiniGameFull model. currentMiniGameModel == null || currentMiniGameModel == StampMiniGameModel.Empty");
                return StampRewardModel.Empty;
            }

            var previousMinigameModel = BuildMiniGame(dto.minigamePreview?.previousGame, StampMiniGameType.Regular);
            return BuildInternal(dto, previousMinigameModel, currentMiniGameModel);
        }

        /// <summary>
        /// Builds a reward model holding only the current game and game id: all counts are zero,
        /// stamp types are empty, the source is empty and the expiry is DateTime.MaxValue.
        /// </summary>
        public StampRewardModel BuildRewardModelForRestoring(StampMiniGameModel gamePreview, string gameId)
        {
            if (gamePreview == null || gamePreview == StampMiniGameModel.Empty)
            {
                Log.Error("Can not StampRewardModel model for restoring. gamePreview == null");
                return StampRewardModel.Empty;
            }

            return new StampRewardModel(0, 0, 0, 0,
                Array<StampType>.Empty, DateTime.MaxValue, 0, "", currentMiniGameModel: gamePreview, gameId: gameId);
        }

        /// <summary>
        /// Copies the card's maximum and current stamp counts, stamp types and current mini game.
        /// Granted stamps and multiplier are zero, and the expiry is the system UTC clock plus the
        /// card's remaining time. The card is not checked for null.
        /// </summary>
        public StampRewardModel BuildRewardModelForPreview(StampCardModel cardModel)
        {
            return new StampRewardModel(
                cardModel.MaxStampsQuantity,
                cardModel.CurrentStampsQuantity, 0, 0,
                cardModel.StampTypes, DateTime.UtcNow + cardModel.GetRemainingTime, 0, "",
                gameId: "",
                currentMiniGameModel: cardModel.CurrentMiniGameModel);
        }

        /// <summary>
        /// The expiry is the service's current UTC time plus expireIn milliseconds; for example,
        /// expireIn 60000 gives one minute from now. A missing preview gives an empty game id. The
        /// stamp types are padded against the granted amount by ConvertStampsTypes.
        /// </summary>
        private StampRewardModel BuildInternal(StampCardsRewardPayloadDto dto, StampMiniGameModel previousMinigameModel, StampMiniGameModel currentMinigameModel)
        {
            var cardsExpireIn = _dateTimeService.UtcNow().AddMilliseconds(dto.expireIn);
            var gameId = dto.minigamePreview?.gameId ?? string.Empty;
            var stampTypes = ConvertStampsTypes(dto.grantedStampsAmount, dto.stampTypes);

            return new StampRewardModel(dto.targetStampsAmount, dto.previousStampsAmount, dto.grantedStampsAmount,
                dto.bonusMultiplier, stampTypes, cardsExpireIn, 0, dto.source,
                previousMinigameModel: previousMinigameModel, currentMiniGameModel: currentMinigameModel, gameId: gameId);
        }

        /// <summary>
        /// Returns StampMiniGameModel.Empty for a null DTO or no items. Each item's type is
        /// converted and its rewards built, and a null subType becomes an empty string. Example: of
        /// three items, one with type "SILVER" is Unknown and is skipped, so the model holds two
        /// items. If every item is skipped, Empty is returned as well.
        /// </summary>
        public StampMiniGameModel BuildMiniGame(StampMiniGameDto previewGameDto, StampMiniGameType gameType)
        {
            if (previewGameDto == null || previewGameDto.items.IsNullOrEmpty())
            {
                Log.Info("BuildMiniGame returns empty StampMiniGameModel, because previewGameDto == null || previewGameDto.items.IsNullOrEmpty()");
                return StampMiniGameModel.Empty;
            }

            var itemModels = new List<StampMiniGameItemModel>();
            foreach (var itemDto in previewGameDto.items)
            {
                var itemType = ConvertItemType(itemDto.itemType);
                var skuModels = BuildRewards(itemDto.rewards);
                // Skipped items are only logged, so the finished game can hold fewer items than
                // the DTO.
                if (itemType == StampMiniGameItemType.Unknown || skuModels.IsNullOrEmpty())
                {
                    Log.Warn($"Can build item model, itemType:{itemType}. rewards.IsNullOrEmpty:{skuModels.IsNullOrEmpty()}");
                    continue;
                }

                var itemModel = new StampMiniGameItemModel(itemDto.itemId, itemType, skuModels, itemDto.subType ?? string.Empty);
                itemModels.Add(itemModel);
            }

            if (itemModels.IsNullOrEmpty())
            {
                Log.Info("BuildMiniGame returns empty StampMiniGameModel, because itemModels.IsNullOrEmpty()");
                return StampMiniGameModel.Empty;
            }

            return new StampMiniGameModel(itemModels.ToArray(), previewGameDto.winItemId, gameType);
        }

        /// <summary>
        /// Null or empty input gives an empty array. Only rewards whose skuId equals "0" are kept,
        /// with their data built by the SKU data builder; any other skuId is logged and skipped, so
        /// the result can be empty even when the input is not.
        /// </summary>
        private SkuModel[] BuildRewards(StampMiniGameItemRewardDto[] rewards)
        {
            if (rewards.IsNullOrEmpty())
            {
                Log.Warn("Can not build rewards modules for item, because rewards.IsNullOrEmpty()");
                return Array.Empty<SkuModel>();
            }

            var skuModels = new List<SkuModel>();
            foreach (var reward in rewards)
            {
                var skuId = reward.skuId;
                const string good = "0";
                if (skuId != good)
                {
                    Log.Info($"SkuId:{reward.skuId} not supported by Stamp Card minigame, skipping.");
                    continue;
                }

                SkuDataModelBase skuData = _skuDataBuilder.BuildSkuData(skuId, reward.skuData);
                skuModels.Add(new SkuModel(skuId, skuData));
            }

            return skuModels.ToArray();
        }

        /// <summary>
        /// Stamp types arrive as one comma separated string. A null string gives no types, and
        /// empty entries are dropped, so "a,,b" splits into "a" and "b". The expiry is
        /// DateTime.MaxValue, the base reward is passed through and the source is empty.
        /// </summary>
        public StampRewardModel BuildRewardModelForBonusCreated(StampCardsBonusCreatedPayloadDto dto)
        {
            if (dto == null)
            {
                Log.Error("Can't build model because StampCardsBonusCreatedPayloadDto dto == null");
                return StampRewardModel.Empty;
            }

            var stampTypes = new string[0];
            if (dto.stampTypes != null)
            {
                stampTypes = dto.stampTypes.Split(new string[] {","}, StringSplitOptions.RemoveEmptyEntries);
            }
            var convertedTypes = ConvertStampsTypes(dto.grantedStampsAmount, stampTypes);
            return new StampRewardModel(dto.targetStampsAmount, dto.previousStampsAmount, dto.grantedStampsAmount,
                dto.bonusMultiplier, convertedTypes, DateTime.MaxValue, dto.baseReward, "");
        }

        /// <summary>
        /// Matches are exact and case sensitive. Any other string, including null, gives Unknown,
        /// which BuildMiniGame skips.
        /// </summary>
        private StampMiniGameItemType ConvertItemType(string itemType)
        {
            switch (itemType)
            {
                case "GOLD":
                    return StampMiniGameItemType.Gold;

                case "REGULAR":
                    return StampMiniGameItemType.Regular;
            }

            return StampMiniGameItemType.Unknown;
        }

        /// <summary>
        /// Each string is parsed with StampTypeParser, and a null list becomes empty. If fewer
        /// types exist than stamps granted, the whole list is replaced by that many Silver stamps.
        /// Example: granted 3 with one parsed type gives Silver, Silver, Silver, and the parsed
        /// type is dropped. A list at least as long as the granted amount is returned unchanged.
        /// </summary>
        private StampType[] ConvertStampsTypes(int grantedStampsAmount, string[] stampTypes)
        {
            var types = stampTypes?.Select(StampTypeParser.Parse).ToArray();

            types = types ?? Array.Empty<StampType>();

            var stampTypesArray = types;

            if (stampTypesArray.Length < grantedStampsAmount)
            {
                stampTypesArray =
                    Enumerable.Range(0, grantedStampsAmount).Select(p => StampType.Silver).ToArray();
            }

            return stampTypesArray;
        }
    }
}
