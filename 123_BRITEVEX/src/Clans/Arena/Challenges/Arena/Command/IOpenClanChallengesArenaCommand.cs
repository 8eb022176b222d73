/*
 * Opens the clan challenges arena for one challenge id on behalf of a controller, using an
 * impression event stream model, and yields a ChallengeArenaResult.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.ClansChallenges.API.Public.Model;

namespace BRITEVEX.Clans.Arena.Challenges.Arena.Command
{
    public interface IOpenClanChallengesArenaCommand
    {
        Task<ChallengeArenaResult> Execute(IControllerBase baseController, string challengeId, ImpressionEventStreamModel impressionEventStreamModel);
    }
}
