/*
 * Click-for-reward mini-game requests. Starting a game with its type and id returns a preview
 * model, and an action request that also takes a wedge int returns the reward model.
 */
using System.Threading.Tasks;
using BRITEVEX.HeroesMiniGames.Model;

namespace BRITEVEX.HeroesMiniGames.Service {
    public interface IHeroesClickForRewardMiniGameService {
        Task<HeroesClickForRewardMiniGamePreviewModel> StartClickForRewardMiniGameRequest(
            string gameType,
            string gameId
        );

        Task<HeroesClickForRewardMiniGameRewardModel> ClickForRewardMiniGameActionRequest(
            string gameType,
            string gameId,
            int wedge
        );
    }
}
