/*
 * Converts booster DTOs, from the API and from messages, into models. Validation runs first, and
 * an empty array or Empty model is returned when it fails. A booster list becomes one model per
 * booster, with progress fields filled only for active boosters. For progress messages, the JSON
 * goal and userState strings are parsed and merged into one progress model.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using BRITEVEX.Contracts.Logging;
using BRITEVEX.MissionsBoosters.API.Model;
using BRITEVEX.MissionsBoosters.Dto;
using BRITEVEX.MissionsBoosters.Dto.GoalDetails;
using BRITEVEX.MissionsBoosters.Dto.GoalDetails.RuleEngine;
using BRITEVEX.MissionsBoosters.Validator;

namespace BRITEVEX.MissionsBoosters.Builder
{
    public class MissionsBoostersModelBuilder : IMissionsBoostersModelBuilder
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("MissionsBoostersModelBuilder");
        private readonly IMissionsBoostersDataValidator _validator;

        /// <summary>
        /// Maps server type strings to booster types; keys match case-sensitively, and any other
        /// string maps to None.
        /// </summary>
        private readonly Dictionary<string, MissionBoostersType> _boosterTypes = new Dictionary<string, MissionBoostersType>
        {
            {"progressMultiplier", MissionBoostersType.ProgressMultiplier}
        };

        public MissionsBoostersModelBuilder(IMissionsBoostersDataValidator validator)
        {
            _validator = validator;
        }

        public MissionsBoosterModel[] Build(MissionsBoostersMessagingDto dto)
        {
            // One invalid booster rejects the whole message, giving an empty array rather than a
            // partial one.
            return _validator.Validate(dto) ? dto.boosters.Select(Build).ToArray() : new MissionsBoosterModel[0];
        }

        public MissionsBoosterModel[] Build(MissionsBoostersBoosterDto[] dtos)
        {
            return _validator.Validate(dtos) ? dtos.Select(Build).ToArray() : new MissionsBoosterModel[0];
        }

        public MissionsBoostersProgressMessageModel Build(MissionsBoostersProgressMessageDto dto)
        {
            try
            {
                if (!_validator.Validate(dto))
                {
                    return MissionsBoostersProgressMessageModel.Empty;
                }

                // goal and userState arrive as JSON strings inside the message; malformed JSON
                // throws JsonException, which is caught below.
                MissionsBoostersGoalDto goal =
                    JsonConvert.DeserializeObject<MissionsBoostersGoalDto>(dto.goal);
                MissionsBoostersStateDto userState =
                    JsonConvert.DeserializeObject<MissionsBoostersStateDto>(dto.userState);

                // The message's laneId becomes featureId. MissionsBoosterModel.UpdateProgress
                // compares it with its own FeatureId, which the private Build below also fills
                // from a lane id.
                return new MissionsBoostersProgressMessageModel(dto.laneId, dto.ruleEngineNotificationTs,
                        userState.progress, userState.eventsCount, goal.target);
            }
            catch (JsonException exception)
            {
                Log.Error("Failed to deserialize userState or goal", exception);
                return MissionsBoostersProgressMessageModel.Empty;
            }
        }

        private MissionsBoosterModel Build(MissionsBoostersBoosterDto dto)
        {
            string lane = string.Empty;
            double progress = 0;
            int eventsCount = 0;
            double target = 0;

            // Inactive boosters, and active ones whose data fails validation, keep an empty lane
            // and zero progress, events and target.
            if (dto.status == MissionsBoostersBoosterStatus.Active && _validator.Validate(dto.data))
            {
                lane = dto.data.rule.laneId;
                progress = dto.data.rule.state.progress;
                eventsCount = dto.data.rule.state.eventsCount;
                target = dto.data.rule.goal.target;
            }

            // An unknown type still yields a model, typed None, so the output array has one entry
            // per input booster.
            MissionBoostersType type = _boosterTypes.ContainsKey(dto.type)
                ? _boosterTypes[dto.type]
                : MissionBoostersType.None;

            return new MissionsBoosterModel(type, dto.status, lane, progress, eventsCount, target);
        }
    }
}
