/*
 * Contract for turning challenge DTOs into reward models, either as a map from challenge id to
 * rewards or as the rewards of one challenge.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.ClansChallenges.API.Model.Dto;
using BRITEVEX.ClansChallenges.API.Public.Model;

namespace BRITEVEX.ClansChallenges.API.Model
{
    internal interface IClanChallengesRewardProvider
    {
        Task<Dictionary<string, ChallengeRewardModel[]>> ProvideList(ChallengeDto[] challengeListDto);
        Task<ChallengeRewardModel[]> Provide(ChallengeDto challengeDto);
    }
}
