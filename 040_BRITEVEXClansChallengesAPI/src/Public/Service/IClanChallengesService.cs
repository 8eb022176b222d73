/*
 * Public challenge reads: short models for the given features of a clan, or the full model of one
 * challenge by id.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansChallenges.API.Public.Model;

namespace BRITEVEX.ClansChallenges.API.Public.Service
{
    public interface IClanChallengesService
    {
        Task<IChallengeShortModel[]> GetShortChallengesList(string clanId, ClanChallengesFeatureType[] features);
        Task<ChallengeFullModel> GetFullChallenge(string clanId, string challengeId);
    }
}
