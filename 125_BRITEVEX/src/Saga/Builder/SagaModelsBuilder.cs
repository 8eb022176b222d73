/*
 * Turns saga server DTOs into UI models. Most Build methods first run the data validator and
 * return the model type's Empty when it fails, usually with a logged error. Expiry times become
 * absolute: the current UTC time plus the DTO's ttl in milliseconds. The world map method scales
 * config coordinates to the screen height. It then joins them with the world info islands to place
 * island rectangles and the paths between linked islands. Reward results become SKU models through
 * the SKU data builder.
 */
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.Saga.Dto;
using BRITEVEX.Saga.Dto.World;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Model.World;
using BRITEVEX.Saga.Validator;
using BRITEVEX.SkuHandler.API.Builder;
using BRITEVEX.SkuHandler.API.Model;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using XLog;
using JetBrains.Annotations;
using Monosyne;

namespace BRITEVEX.Saga.Builder
{
    public class SagaModelsBuilder : ISagaModelsBuilder
    {
        #region Logger

        private static readonly Logger Log = LogManager.Default.GetLogger("SagaModelsBuilder");

        #endregion

        private readonly IDateTimeService _dateTimeService;
        /// <summary>
        /// This height is used when the config height counts as insignificant. With a screen height
        /// of 1080 it gives a scale of 1080 / 960 = 1.125.
        /// </summary>
        private const int DefaultMapHeight = 960;
        private readonly ISagaDataValidator _dataValidator;
        private readonly ISkuDataBuilder _skuDataBuilder;

        public SagaModelsBuilder(ISagaDataValidator dataValidator, IDateTimeService dateTimeService, ISkuDataBuilder skuDataBuilder)
        {
            _dataValidator = dataValidator;
            _dateTimeService = dateTimeService;
            _skuDataBuilder = skuDataBuilder;
        }

        public SagaLobbyInfoModel BuildLobbyInfoModel(SagaLobbyInfoDto dto)
        {
            if (!_dataValidator.Validate(dto))
            {
                Log.Error("Received not valid SagaLobbyInfoDto. Return Empty model");

                return SagaLobbyInfoModel.Empty;
            }

            // The raw ttl is kept and also turned into an absolute expiry, so a ttl of 60000
            // expires one minute after this call.
            return new SagaLobbyInfoModel(dto.ttl, dto.worldConfigId, dto.assetId, _dateTimeService.UtcNow().AddMilliseconds(dto.ttl));
        }

        public SagaWorldInfoModel BuildWorldInfoModel(SagaWorldInfoDto dto)
        {
            if (!_dataValidator.Validate(dto))
            {
                Log.Error("Received not valid SagaFeatureInfoDto. Return Empty model");
                return SagaWorldInfoModel.Empty;
            }

            // Each island preview gets its own expiry from its own ttl. A null availableBundles
            // becomes an empty array, and links are passed through as received.
            return new SagaWorldInfoModel(
                dto.islands.Select(i => new SagaIslandPreviewModel(
                        new SagaPointsModel(
                        i.sagaPointsInfo.currentSagaPoints,
                        i.sagaPointsInfo.sagaPointsGoal),
                        SagaStringToEnumConverter.ConvertToIslandEntryType(i.entryType),
                        i.islandId,
                        i.availableBundles ?? new string[0],
                        i.links,
                        SagaStringToEnumConverter.ConvertToIslandStatus(i.status),
                        _dateTimeService.UtcNow().AddMilliseconds(i.ttl),
                        i.index)
                ).ToArray(),
                dto.worldConfigId, dto.assetId);
        }

        public SagaIslandModel BuildIslandModel(SagaIslandDto islandDto, SagaIslandConfigDto islandConfigDto)
        {
            if (!_dataValidator.Validate(islandDto))
            {
                Log.Error("Received not valid SagaIslandDto. Return Empty model");
                return SagaIslandModel.Empty;
            }

            // The config is checked against the island DTO. The First lookup below throws
            // InvalidOperationException if any step id has no config entry with the same stepId.
            if (!_dataValidator.Validate(islandConfigDto, islandDto))
            {
                Log.Error("Received not valid SagaIslandConfigDto.");
                return SagaIslandModel.Empty;
            }

            var steps = new List<SagaStepModel>();

            foreach (var step in islandDto.steps)
            {
                var stepConfig = islandConfigDto.configs.First(c => c.stepId == step.stepId);
                // Null, empty and "0" all become an empty string, so "0" becomes "" and "b12"
                // stays "b12".
                var bundleId = string.IsNullOrEmpty(step.stepData.bundleId) || step.stepData.bundleId == "0" ? string.Empty : step.stepData.bundleId;
                var stepModel = BuildStepModel(step, stepConfig, bundleId);

                // Steps that BuildStepModel rejects are left out. The remaining steps keep the
                // order of islandDto.steps.
                if (stepModel != SagaStepModel.Empty)
                {
                    steps.Add(stepModel);
                }
            }

            return new SagaIslandModel(steps.ToArray(), islandDto.totalSagaPoints, islandDto.assetId, _dateTimeService.UtcNow().AddMilliseconds(islandDto.ttl), islandDto.featureKey);
        }

        private SagaStepModel BuildStepModel(SagaStepDto step, SagaIslandStepConfigDto stepConfig, string bundleId)
        {
            var model = new SagaStepModel(step.stepId,
                step.stepLinks,
                SagaStringToEnumConverter.ConvertToIslandStepType(step.type),
                SagaStringToEnumConverter.ConvertToIslandStepStatus(step.status),
                new SagaStepDataModel(
                    new SagaPointsModel(step.stepData.sagaPointsInfo.currentSagaPoints, step.stepData.sagaPointsInfo.sagaPointsGoal),
                    step.stepData.missionId,
                    bundleId,
                    step.stepData.rewardId,
                    step.stepData.milestoneId,
                    step.stepData.machineId,
                    step.stepData.machineIndex,
                    step.stepData.originId,
                    BuildSagaTaskRewardModel(step.stepData.taskRewards)
                ),
                new SagaIslandStepConfigurationModel(stepConfig.positionX, stepConfig.positionY, stepConfig.direction));

            // An open Prize step with no reward id returns Empty, and BuildIslandModel then drops
            // it from the island.
            if (model.Type == SagaIslandStepType.Prize &&
                model.Status == SagaIslandStepStatus.Open &&
                string.IsNullOrEmpty(model.StepData.RewardId))
            {
                return SagaStepModel.Empty;
            }

            return model;
        }

        public SagaTaskRewardModel[] BuildSagaTaskRewardModel([CanBeNull] SagaTaskRewardDto[] taskRewards)
        {
            // Null input yields an empty array. Rewards are sorted by ascending TaskIndex, so
            // indices 2, 0, 1 come out as 0, 1, 2. OrderBy keeps the input order for ties.
            return (taskRewards ?? new SagaTaskRewardDto[0]).Select(tr => new SagaTaskRewardModel(tr.amount, SagaStringToEnumConverter.ConvertToIslandMissionTaskStatus(tr.status), tr.taskId, tr.taskIndex)).OrderBy(x => x.TaskIndex).ToArray();
        }

        public SagaProceedModel BuildProceedModel(SagaProceedDto dto)
        {
            if (!_dataValidator.Validate(dto))
            {
                Log.Error("Received not valid SagaProceedDto. Return Empty model");

                return SagaProceedModel.Empty;
            }

            return new SagaProceedModel(dto.rewardId);
        }

        public SagaWorldConfigModel BuildSagaWorldConfigModel(SagaWorldConfigDto dto, SagaWorldInfoModel infoModel, Size islandSize, SizeF screenSize)
        {
            if (!_dataValidator.Validate(dto))
            {
                // Unlike the other Build methods, this one returns Empty without logging.
                return SagaWorldConfigModel.Empty;
            }

            // A config height of 1920 on a 1080 screen gives a scale of 0.5625. Both x and y use
            // this height-based factor.
            var scaleFactor = screenSize.Height / (dto.height.IsInsignificant() ? DefaultMapHeight : dto.height);

            // Islands with no coordinates in the config come back null and are filtered out here,
            // so the array can hold fewer islands than the world info.
            var islandModels = infoModel.Islands
                .Select(item => BuildSagaWorldIsland(item, dto, islandSize, scaleFactor))
                .Where(i => i != null)
                .ToArray();

            var pathModels = new SagaWorldIslandPathModel[0];
            infoModel.Islands.Each(island =>
            {
                // Union, unlike concatenation, drops paths that are equal under the path model's
                // equality. Each pass puts the current island's paths before those gathered
                // earlier.
                pathModels = BuildSagaWorldIslandPath(island, dto, scaleFactor).Union(pathModels).ToArray();
            });

            // Width is max X plus min X plus one island width, so the right margin mirrors the
            // left, and never less than the screen width. X from 50 to 1800 with width 200 gives
            // 2050. With no island models, max X and min X count as 0.
            return new SagaWorldConfigModel(
                (int)System.Math.Max(islandModels.Select(i => i.X).DefaultIfEmpty().Max() + islandModels.Select(i => i.X).DefaultIfEmpty().Min() + islandSize.Width, screenSize.Width),
                (int)screenSize.Height,
                islandModels,
                pathModels);
        }

        public SagaRewardsModel BuildSagaRewardsModel(SagaMandatoryRewardResultDto dto)
        {
            if (!_dataValidator.Validate(dto))
            {
                return SagaRewardsModel.Empty;
            }

            // Builds one SKU model per reward result, in the same order as the results.
            return new SagaRewardsModel(dto.rewardResults.Select(BuildSkuModel).ToArray());
        }

        private SkuModel BuildSkuModel(SagaRewardResultDto reward)
        {
            var skuModel = new SkuModel(reward.skuId, _skuDataBuilder.BuildSkuData(reward.skuId, reward.data));

            // Only for this SKU id, the result string is parsed as a jackpot collect result. A
            // string that is not valid JSON makes the JsonConvert call throw, and the exception
            // leaves BuildSagaRewardsModel.
            if (reward.skuId == "200060")
            {
                var jackpotCollectResult = JsonConvert.DeserializeObject<SagaJackpotCollectResultDto>(reward.result);
                // The null-conditional covers a result that deserializes to null. An empty or
                // missing game id leaves the SKU model without additional data.
                if (!string.IsNullOrEmpty(jackpotCollectResult?.gameId))
                {
                    skuModel.SetAdditionalData(jackpotCollectResult.gameId);
                }
            }

            return skuModel;
        }

        private SagaWorldIslandConfigModel BuildSagaWorldIsland(SagaIslandPreviewModel item, SagaWorldConfigDto infoModel, Size islandSize, float scaleFactor)
        {
            var result = infoModel.islands.FirstOrDefault(island => island.islandId == item.IslandId);
            if (result == null)
            {
                Log.Error($"Island with id {item.IslandId} does not have configured coordinates");
                return null;
            }

            // Config points mark the island's centre, so half the island size is subtracted to get
            // the top-left corner. With x 400, scale 1.125 and width 200 this gives 450 − 100 =
            // 350. The int cast truncates toward zero.
            var x = (int)(result.x * scaleFactor - islandSize.Width * .5);
            var y = (int)(result.y * scaleFactor - islandSize.Height * .5);
            return new SagaWorldIslandConfigModel(item.IslandId, x, y, item);
        }

        private SagaWorldIslandPathModel[] BuildSagaWorldIslandPath(SagaIslandPreviewModel island, SagaWorldConfigDto dto, float scaleFactor)
        {
            var result = new List<SagaWorldIslandPathModel>();

            var islandConfig = dto.islands.FirstOrDefault(item => island.IslandId == item.islandId);

            if (islandConfig == null)
            {
                Log.Error($"Empty Config Island Path by IslandId {island.IslandId} ");
                return new SagaWorldIslandPathModel[0];
            }

            for (var i = 0; i < island.Links.Length; i++)
            {
                var islandLinkId = island.Links[i];
                var linkConfig = dto.islands.FirstOrDefault(item => item.islandId == islandLinkId);
                if (linkConfig == null)
                {
                    Log.Error($"Config Island Path from {island.IslandId} or to {islandLinkId} does not have correct target data.");
                    // Only this link is skipped; later links of the island are still built.
                    continue;
                }

                // The path endpoints are ordered by x, so start is the left island. A link from A
                // to B and one from B to A then get the same coordinates. On equal x, the current
                // island is the start.
                var linkStartConfig = islandConfig.x > linkConfig.x ? linkConfig : islandConfig;
                var linkFinishConfig = islandConfig.x > linkConfig.x ? islandConfig : linkConfig;

                var path = new SagaWorldIslandPathModel(
                    new SagaWorldPathConfigModel(
                        new Vector2D(linkStartConfig.x * scaleFactor, linkStartConfig.y * scaleFactor),
                        new Vector2D(linkFinishConfig.x * scaleFactor, linkFinishConfig.y * scaleFactor)));

                result.Add(path);
            }

            return result.ToArray();
        }
    }
}
