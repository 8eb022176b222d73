/*
 * Contract for opening the challenge arena for one challenge from a controller, with impression
 * event data, resolving to an arena result.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.ClansChallenges.API.Public.Model;

namespace BRITEVEX.ClansChallenges.API.Public.Command
{
    public interface IOpenClanChallengesArenaSimpleCommand
    {
        Task<ChallengeArenaSimpleResult> ExecuteSimple(IControllerBase controller, string challengeId, ImpressionEventStreamModel impressionEventStreamModel);
    }
}
