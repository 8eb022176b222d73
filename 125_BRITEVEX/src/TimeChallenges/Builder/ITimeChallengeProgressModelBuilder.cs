/*
 * Builds a time challenge info model, either from a progress message or from an info DTO plus its
 * feature.
 */
using BRITEVEX.TimeChallenges.Dto;

namespace BRITEVEX.TimeChallenges.Builder
{
    public interface ITimeChallengeProgressModelBuilder
    {
        API.Model.TimeChallengeInfoModel Build(TimeChallengesProgressMessageDto dto);
        API.Model.TimeChallengeInfoModel Build(TimeChallengeInfoDto infoDto, string feature);
    }
}
