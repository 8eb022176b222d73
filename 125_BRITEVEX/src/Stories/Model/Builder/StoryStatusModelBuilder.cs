/*
 * Validates a story status dto and converts it into a StoryStatusModel with its step, choices,
 * mission, customization map, active rewards and flames amount. Build runs IsValid first, and the
 * other builders rely on those checks: they read step.uiData, the choices array and mission with
 * no null checks of their own. Optional parts such as choice uiData, conditions, customization
 * data and rewards get defaults instead. Failures are logged and give null.
 */
namespace BRITEVEX.Stories.Model.Builder
{
    using System.Collections.Generic;
    using System.Linq;
    using BRITEVEX.Stories.Dto.Service;
    using BRITEVEX.Stories.Model.Service;
    using XLog;

    public static class StoryStatusModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("StoryStatusModelBuilder");

        /// <summary>
        /// IsValid must come first, because BuildStep and BuildMission dereference fields that only
        /// it checks.
        /// </summary>
        public static StoryStatusModel Build(StoryStatusDto dto)
        {
            if (!IsValid(dto))
            {
                return null;
            }

            return new StoryStatusModel(BuildStep(dto.step), BuildMission(dto.mission), 
                GetCustomization(dto.customisationData), 
                BuildActiveRewards(dto.activeRewards),
                dto.flamesAmount);
        }

        private static StoryStepModel BuildStep(StoryStepDto dto)
        {
            // uiData is known to be non-null here because IsValid rejected dtos without it.
            return new StoryStepModel(dto.uiData.assetId, BuildChoices(dto.choices), dto.id, dto.chapterIndex,
                dto.uiData.charactersAssetId, dto.runId, dto.uiData.skipButton);
        }

        private static StoryChoiceModel[] BuildChoices(StoryChoiceDto[] choices)
        {
            // IsValidChoices has already ensured the array is non-null and non-empty, so the
            // result has at least one choice.
            return choices.Select(BuildChoice).ToArray();
        }

        /// <summary>
        /// A choice without uiData gets an empty asset id, is not default, has zero average bet and
        /// an empty type. Because of this, the cut scene checks for assets and bets treat it as
        /// missing them.
        /// </summary>
        private static StoryChoiceModel BuildChoice(StoryChoiceDto choice)
        {
            var assetId = string.Empty;
            var isDefault = false;
            double averageBet = 0;
            var type = string.Empty;

            var choiceUiDataDto = choice.uiData;
            if (choiceUiDataDto != null)
            {
                assetId = string.IsNullOrEmpty(choiceUiDataDto.assetId) ? string.Empty : choiceUiDataDto.assetId;
                isDefault = choiceUiDataDto.isDefault;
                averageBet = choiceUiDataDto.averageBet;
                type = choiceUiDataDto.type ?? string.Empty;
            }
            
            return new StoryChoiceModel(assetId, choice.id, choice.locked, isDefault, 
                    BuildStoryChoiceConditionType(choice.condition), BuildStoryChoicePaymentPageId(choice.condition),
                    averageBet, type, BuildStoryChoicePrice(choice.condition));
        }

        /// <summary>
        /// These three helpers let a choice with no condition default to Unknown, payment page 0
        /// and price 0.
        /// </summary>
        private static StoryChoiceConditionType BuildStoryChoiceConditionType(StoryChoiceConditionDto condition)
        {
            if (condition == null)
            {
                return StoryChoiceConditionType.Unknown;
            }

            return condition.type;
        }

        private static int BuildStoryChoicePaymentPageId(StoryChoiceConditionDto condition)
        {
            if (condition == null)
            {
                return 0;
            }

            return condition.paymentPageId;
        }

        private static double BuildStoryChoicePrice(StoryChoiceConditionDto condition)
        {
            if (condition == null)
            {
                return 0;
            }

            return condition.price;
        }

        /// <summary>
        /// Inactive missions share the single InactiveMission instance. For Active missions,
        /// IsValidMission has ensured that uiData and its assetId exist.
        /// </summary>
        private static StoryMissionModel BuildMission(StoryMissionDto dto)
        {
            if (StoryMissionModel.GetStatus(dto.status) == StoryMissionStatus.Inactive)
            {
                return StoryMissionModel.InactiveMission;
            }

            return new StoryMissionModel(dto.status, new StoryMissionDataModel(dto.id, dto.progress, dto.goal, dto.uiData.assetId));
        }

        /// <summary>
        /// Each check logs its own error, and the first failure ends validation. Mission checks run
        /// last, after the step, its assetId, the choices and the chapter index.
        /// </summary>
        private static bool IsValid(StoryStatusDto dto)
        {
            if (dto == null)
            {
                Log.Error("Invalid server response");
                return false;
            }

            if (dto.step == null)
            {
                Log.Error("No step data in response");
                return false;
            }

            if (dto.step.uiData == null)
            {
                Log.Error("No uiData data in response");
                return false;
            }

            if (string.IsNullOrEmpty(dto.step.uiData.assetId))
            {
                Log.Error("No assetId data in response");
                return false;
            }

            if (!IsValidChoices(dto.step.choices))
            {
                return false;
            }

            // Index 0 is accepted. Only negative chapter indices are rejected.
            if (dto.step.chapterIndex < 0)
            {
                Log.Error("Invalid chapter index");
                return false;
            }

            if (!IsValidMission(dto.mission))
            {
                return false;
            }

            return true;
        }

        private static bool IsValidChoices(StoryChoiceDto[] choices)
        {
            if (choices == null || choices.Length == 0)
            {
                Log.Error("Empty choices");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every mission needs a non-empty, recognised status. Only Active missions must also have
        /// progress and goal other than -1, plus uiData with an assetId.
        /// </summary>
        private static bool IsValidMission(StoryMissionDto dto)
        {
            if (dto == null)
            {
                Log.Error("Invalid mission response");
                return false;
            }

            if (string.IsNullOrEmpty(dto.status))
            {
                Log.Error("Incorrect status of mission");
                return false;
            }

            var status = StoryMissionModel.GetStatus(dto.status);
            if (status == StoryMissionStatus.Unknown)
            {
                Log.Error("Unknown status of mission");
                return false;
            }

            if (status == StoryMissionStatus.Active)
            {
                if (dto.progress == -1 || dto.goal == -1)
                {
                    Log.Error("Incorrect mission progress values");
                    return false;
                }

                if (dto.uiData == null)
                {
                    Log.Error("No uiData in mission response");
                    return false;
                }

                if (string.IsNullOrEmpty(dto.uiData.assetId))
                {
                    Log.Error("No assetId in mission response");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A missing map becomes an empty one, so the cut scene builder can call TryGetValue
        /// without a null check.
        /// </summary>
        private static Dictionary<string, int> GetCustomization(Dictionary<string, int> customizations)
        {
            return customizations != null ? customizations : new Dictionary<string, int>();
        }

        private static StoryRewardModel[] BuildActiveRewards(StoryActiveRewardDto[] rewards)
        {
            if (rewards != null)
            {
                // Active rewards carry their recoveryData in the result slot and have no extra
                // data.
                return rewards.Select(reward => new StoryRewardModel((SF.Common.Model.SkuId)reward.skuId, reward.recoveryData, null)).ToArray();
            }

            return new StoryRewardModel[0];
        }
    }
}
