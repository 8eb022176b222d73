/*
 * One-of-three mini-game requests. Starting returns a preview model, and the action request
 * returns a reward model; it takes only the type and id, with no choice argument.
 */
using System.Threading.Tasks;
using BRITEVEX.HeroesMiniGames.Model;

namespace BRITEVEX.HeroesMiniGames.Service {
    public interface IHeroesOneOfThreeMiniGameService {
        Task<HeroesOneOfThreeMiniGamePreviewModel> StartOneOfThreeMiniGameRequest(
            string gameType,
            string gameId
        );

        Task<HeroesOneOfThreeMiniGameRewardModel> OneOfThreeMiniGameActionRequest(
            string gameType,
            string gameId
        );
    }
}
