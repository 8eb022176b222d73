/*
 * Checks incoming time-challenge DTOs and returns false, rather than throwing, when something is
 * missing or out of range. A progress message needs five non-empty string fields and a
 * non-negative notification timestamp. Challenge info needs a lane, a non-empty list of non-empty
 * asset keys, a run id, an id, a non-negative ttl and a status other than Locked or Launch, and
 * then a state and goal check that depends on the status.
 */
using System.Linq;
using SF.Common.Validation;
using BRITEVEX.TimeChallenges.API.Model;
using BRITEVEX.TimeChallenges.Dto;

namespace BRITEVEX.TimeChallenges.Validator
{
    public class TimeChallengeDataValidator : ITimeChallengeDataValidator
    {
        public bool ValidateProgressMessage(TimeChallengesProgressMessageDto progressDto)
        {
            // The && chain short-circuits, so the null check on progressDto runs before any of its
            // fields are read.
            return
                ValidationRules.CheckNotNull(progressDto) &&
                ValidationRules.CheckStringNotEmpty(progressDto.ruleId) &&
                ValidationRules.CheckStringNotEmpty(progressDto.userState) &&
                ValidationRules.CheckStringNotEmpty(progressDto.goal) &&
                ValidationRules.CheckStringNotEmpty(progressDto.laneId) &&
                ValidationRules.CheckStringNotEmpty(progressDto.packageId) &&
                ValidationRules.CheckLongNotLess(progressDto.ruleEngineNotificationTs, 0);
        }

        public bool ValidateTimeChallengeInfo(TimeChallengeInfoDto infoDto)
        {
            // The element check on assetKeys only runs after the array has passed
            // CheckArrayNotEmpty, because the && chain stops at the first failure.
            if (!ValidationRules.CheckNotNull(infoDto)
                || !(ValidationRules.CheckStringNotEmpty(infoDto.laneId)
                     && ValidationRules.CheckArrayNotEmpty(infoDto.assetKeys)
                     && infoDto.assetKeys.All(a => ValidationRules.CheckStringNotEmpty(a))
                     && ValidationRules.CheckStringNotEmpty(infoDto.runId)
                     && ValidationRules.CheckStringNotEmpty(infoDto.id)
                     && ValidationRules.CheckLongNotLess(infoDto.ttl, 0)
                     && ValidationRules.CheckNotInArray(infoDto.status, new[] { TimeChallengeStatus.Locked, TimeChallengeStatus.Launch })))
                return false;
   
            return ValidateStateAndGoalBasedOnStatus(infoDto);
        }

        private bool ValidateStateAndGoalBasedOnStatus(TimeChallengeInfoDto infoDto)
        {
            // && binds tighter than ||, so this reads as Completed || (all the checks); a
            // Completed challenge passes even with a null state or goal, and any other status
            // needs progress ≥ 0, eventsCount ≥ 0 and target ≥ 1.
            return infoDto.status == TimeChallengeStatus.Completed ||
                   ValidationRules.CheckNotNull(infoDto.state) &&
                   ValidationRules.CheckDoubleNotLess(infoDto.state.progress, 0) &&
                   ValidationRules.CheckIntNotLess(infoDto.state.eventsCount, 0) &&
                   ValidationRules.CheckNotNull(infoDto.goal) &&
                   ValidationRules.CheckDoubleNotLess(infoDto.goal.target, 1);
        }
    }
}
