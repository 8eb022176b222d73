/*
 * Public reward collection by clan, challenge and reward id, resolving to the granted bundle as a
 * model.
 */
using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.ClansChallenges.API.Public.Service
{
    public interface IClanChallengesRewardService
    {
        Task<BundleModel> Collect(string clanId, string challengeId, string rewardId);
    }
}
