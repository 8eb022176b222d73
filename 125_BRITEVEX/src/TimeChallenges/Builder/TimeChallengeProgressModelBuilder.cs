/*
 * Turns time challenge data from two sources into TimeChallengeInfoModel instances, falling back
 * to TimeChallengeInfoModel.Empty when the injected validator rejects the input. Progress messages
 * carry the goal and user state as JSON strings that are parsed here, while info DTOs arrive
 * already structured. Both paths share the condition parsing and the unique id built from run and
 * lane ids.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Linq.Extras;
using BRITEVEX.TimeChallenges.API.Model;
using BRITEVEX.TimeChallenges.Dto;
using BRITEVEX.TimeChallenges.Validator;
using XLog;

namespace BRITEVEX.TimeChallenges.Builder
{
    public class TimeChallengeProgressModelBuilder : ITimeChallengeProgressModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("TimeChallengeProgressModelBuilder");
        private readonly ITimeChallengeDataValidator _validator;

        public TimeChallengeProgressModelBuilder(ITimeChallengeDataValidator validator)
        {
            _validator = validator;
        }

        public TimeChallengeInfoModel Build(TimeChallengesProgressMessageDto dto)
        {
            if (!_validator.ValidateProgressMessage(dto))
            {
                return TimeChallengeInfoModel.Empty;
            }

            // A JsonException from either string yields Empty; other exceptions are not caught
            // here and reach the caller.
            try
            {
                var goalDto = JsonConvert.DeserializeObject<TimeChallengesGoalDto>(dto.goal);
                var stateDto = JsonConvert.DeserializeObject<TimeChallengesUserStateDto>(dto.userState);
                var descriptions = BuildDescriptions(goalDto);
                var uid = CreateUid(dto);
                // A progress message carries no asset keys, id, feature, bundle or reward, so
                // those are left empty and the status is always InProgress.
                return new TimeChallengeInfoModel(stateDto.progress, stateDto.eventsCount, goalDto.target, uid, new string[0], string.Empty,
                    string.Empty, string.Empty, string.Empty, TimeChallengeStatus.InProgress, DateTime.Now, descriptions);
            }
            catch (JsonException ex)
            {
                Log.Error("Failed to deserialize userState or goal", ex);
            }

            return TimeChallengeInfoModel.Empty;
        }

        public TimeChallengeInfoModel Build(TimeChallengeInfoDto infoDto, string feature)
        {
            if (!_validator.ValidateTimeChallengeInfo(infoDto))
            {
                Log.Error("TimeChallengeInfoModel is not valid, building empty model");
                return TimeChallengeInfoModel.Empty;
            }

            var descriptions = BuildDescriptions(infoDto.goal);
            var uid = CreateUid(infoDto);
            // Null bundleId or rewardId become empty strings. The expiry is ttl milliseconds from
            // the current UTC time, so a ttl of 60000 means one minute from now.
            return new TimeChallengeInfoModel(infoDto.state.progress, infoDto.state.eventsCount,
                infoDto.goal.target, uid, infoDto.assetKeys, infoDto.id, feature,
                infoDto.bundleId ?? string.Empty, infoDto.rewardId ?? string.Empty, infoDto.status,
                DateTime.UtcNow.AddMilliseconds(infoDto.ttl), descriptions);
        }

        /// <summary>
        /// Each condition value is round-tripped through JSON into a double, so a numeric 3 becomes
        /// 3.0, while an object value fails and is left out without logging. Null or empty
        /// conditions give an empty dictionary.
        /// </summary>
        private Dictionary<string, double> BuildDescriptions(TimeChallengesGoalDto goal)
        {
            var descriptions = new Dictionary<string, double>();
            if (goal.conditions.IsNullOrEmpty())
            {
                return descriptions;
            }

            foreach (var kvp in goal.conditions)
            {
                try
                {
                    descriptions[kvp.Key] = JsonConvert.DeserializeObject<double>(JsonConvert.SerializeObject(kvp.Value));
                }
                catch { }
            }

            return descriptions;
        }

        /// <summary>
        /// A runId of "r1" and a laneId of "l2" give "r1_l2"; a null part concatenates as empty
        /// text.
        /// </summary>
        private static string CreateUid(TimeChallengeInfoDtoBase data)
        {
            return data.runId+"_"+data.laneId;
        }
    }
}
