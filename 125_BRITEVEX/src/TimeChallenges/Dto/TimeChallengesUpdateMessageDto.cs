/*
 * Update message payload: a feature name with the challenges to apply.
 */
namespace BRITEVEX.TimeChallenges.Dto
{
    public class TimeChallengesUpdateMessageDto
    {
        public string feature;
        public TimeChallengeInfoDto[] challenges;
    }
}
