/*
 * Validates progress messages and info DTOs, each reporting the outcome as a bool.
 */
using BRITEVEX.TimeChallenges.Dto;

namespace BRITEVEX.TimeChallenges.Validator
{
    public interface ITimeChallengeDataValidator
    {
        bool ValidateProgressMessage(TimeChallengesProgressMessageDto progressDto);
        bool ValidateTimeChallengeInfo(TimeChallengeInfoDto infoDto);
    }
}
