/*
 * Internal contract for collecting one reward by clan, challenge and reward id, resolving to the
 * granted bundle DTO.
 */
using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model.Dto;

namespace BRITEVEX.ClansChallenges.API.Api
{
    internal interface IClanChallengesRewardApi
    {
        Task<BundleDto> Collect(string clanId, string challengeId, string rewardId);
    }
}
