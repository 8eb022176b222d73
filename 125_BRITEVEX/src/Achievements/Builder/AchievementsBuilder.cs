/*
 * Turns server achievement DTOs and rule-engine progress messages into models, returning an Empty
 * model or dropping the item when validation or JSON parsing fails. Both paths read goal and
 * user-state data, validate them with the injected validator, and convert the goal's conditions
 * into a name-to-number dictionary through BuildConditions. Achieved goals skip JSON and use the
 * DTO's numeric fields.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using Newtonsoft.Json;
using SF.Common.Validation;
using BRITEVEX.Achievements.API.Model;
using BRITEVEX.Achievements.Model;
using BRITEVEX.Achievements.Model.GoalDetails;
using BRITEVEX.Achievements.Model.GoalDetails.RuleEngine;
using BRITEVEX.Achievements.Validator;
using XLog;

namespace BRITEVEX.Achievements.Builder
{
    public class AchievementsBuilder : IAchievementsBuilder
    {
        private const string StatusAchieved = "ACHIEVED";

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AchievementsBuilder));

        private readonly IAchievementsValidator _validator;

        public AchievementsBuilder(IAchievementsValidator validator)
        {
            _validator = validator;
        }

        /// <summary>
        /// Keeps only DTOs that pass validation and build into a non-Empty model, in input order.
        /// Input failing CheckArrayNotEmpty yields an empty array, and the result is never null.
        /// </summary>
        public AchievementsInfoModel[] Build(AchievementsInfoDto[] infoDtos)
        {
            List<AchievementsInfoModel> achievements = new List<AchievementsInfoModel>();
            if (ValidationRules.CheckArrayNotEmpty(infoDtos))
            {
                foreach (var dto in infoDtos)
                {
                    if (_validator.ValidateAchievement(dto))
                    {
                        var model = TryBuild(dto);
                        if (!ReferenceEquals(model, AchievementsInfoModel.Empty))
                            achievements.Add(model);
                    }
                }
            }
            return achievements.ToArray();
        }

        /// <summary>
        /// Validates the envelope first, then parses its JSON strings. A JsonException is logged
        /// and, like a failed validation, yields Empty instead of throwing.
        /// </summary>
        public AchievementsProgressMessageModel Build(AchievementsProgressMessageDto dto)
        {
            if (!_validator.Validate(dto))
            {
                return AchievementsProgressMessageModel.Empty;
            }
            
            try
            {
                var userState = JsonConvert.DeserializeObject<AchievementsUserState>(dto.userState);
                var userGoal = JsonConvert.DeserializeObject<AchievementsUserGoal>(dto.goal);
                
                if (_validator.ValidateUserGoal(userGoal) && _validator.ValidateUserState(userState))
                {
                    var conditions = BuildConditions(userGoal);
                    // ruleEngineNotificationTs becomes the model's MessageTimestamp, which the
                    // service passes to UpdateProgress.
                    return new AchievementsProgressMessageModel(dto.laneId, dto.ruleEngineNotificationTs, 
                        userState.progress, userState.eventsCount, userGoal.target, conditions);
                }
            }
            catch (JsonException e)
            {
                Log.Error("Failed to deserialize userState or goal", e);
            }

            return AchievementsProgressMessageModel.Empty;
        }

        private AchievementsInfoModel TryBuild(AchievementsInfoDto dto)
        {
            // Only the first goal entry is read, and any further entries in goalInfoList are
            // ignored.
            var infoObject = dto.goalInfoList[0];
            
            // Blank defaults stay in place if deserialization throws, so validation then judges
            // these empty objects.
            var userGoal = new AchievementsUserGoal();
            var userState = new AchievementsUserState();
            
            // An ACHIEVED entry takes target and progress from the numeric fields instead of the
            // JSON strings; eventsCount stays 0 and conditions stays null, which BuildConditions
            // turns into an empty dictionary.
            if (infoObject.status == StatusAchieved)
            {
                userGoal = new AchievementsUserGoal()
                {
                    target = infoObject.target
                };

                userState = new AchievementsUserState()
                {
                    progress = infoObject.currentValue
                };
            }
            else
            {
                try
                {
                    userGoal = JsonConvert.DeserializeObject<AchievementsUserGoal>(infoObject.goal);
                    userState = JsonConvert.DeserializeObject<AchievementsUserState>(infoObject.userState);
                }
                catch (JsonException e)
                {
                    Log.Error("Failed to deserialize userState or goal", e);
                }
            }
            
            if (_validator.ValidateUserGoal(userGoal) && _validator.ValidateUserState(userState))
            {
                return new AchievementsInfoModel(
                    dto.achievementId,
                    infoObject.guid,
                    userState.progress,
                    userState.eventsCount,
                    userGoal.target,
                    BuildConditions(userGoal));
            }

            return AchievementsInfoModel.Empty;
        }

        /// <summary>
        /// Condition values come in as untyped parsed objects. Each is serialized and read back as
        /// a double, so 3 becomes 3.0. A value that cannot convert is skipped by the empty catch,
        /// and the other conditions are still kept.
        /// </summary>
        private Dictionary<string, double> BuildConditions(AchievementsUserGoal goal)
        {
            var conditions = new Dictionary<string, double>();
            if (!goal.conditions.IsNullOrEmpty())
            {
                foreach (var kv in goal.conditions)
                {
                    try
                    {
                        conditions[kv.Key] = JsonConvert.DeserializeObject<double>(JsonConvert.SerializeObject(kv.Value));
                    }
                    catch{}
                }
            }
            return conditions;
        }
    }
}
