/*
 * Carries the feature status and a ttl that the model builder reads as milliseconds.
 */
namespace BRITEVEX.Dashes.SuperChallenges.Api.Dto
{
    public class DashesSuperChallengesFeatureInfoDto
    {
        public DashesSuperChallengesStatus status;
        public long ttl;
    }
}
