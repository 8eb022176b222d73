/*
 * Internal contract for the two challenge reads: the challenges of given features for a clan, and
 * one challenge by id, each as a task of the raw DTO.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansChallenges.API.Model.Dto;
using BRITEVEX.ClansChallenges.API.Public;

namespace BRITEVEX.ClansChallenges.API.Api
{
    internal interface IClanChallengesApi
    {
        Task<ClanChallengesDto> GetChallengesList(string clanId, ClanChallengesFeatureType[] features);
        Task<ChallengeDto> GetChallenge(string clanId, string challengeId);
    }
}
