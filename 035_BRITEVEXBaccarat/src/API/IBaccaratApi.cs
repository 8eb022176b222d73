using System.Threading.Tasks;
using BRITEVEX.Baccarat.Dto;

namespace BRITEVEX.Baccarat.API
{
    /// <summary>
    /// Calls to the baccarat game server. Every call except GetGameGuids uses the game guid in the
    /// path.
    /// </summary>
    public interface IBaccaratApi
    {
        /// <summary>
        /// Gets list of game guids
        /// </summary>
        Task<string[]> GetGameGuids(string featureId);

        /// <summary>
        /// Gets baccarat game state.
        /// </summary>
        /// <param name="guid">Game guid</param>
        Task<GameInfoDto> GetGameInfo(string guid);

        /// <summary>
        /// Starts the game.
        /// </summary>
        /// <param name="guid">Game guid</param>
        Task<GameInfoDto> Start(string guid);

        /// <summary>
        /// Ignores the game.
        /// </summary>
        /// <param name="guid">Game guid</param>
        Task<GameInfoDto> Ignore(string guid);

        /// <summary>
        /// Plays the game.
        /// </summary>
        /// <param name="guid">Game guid</param>
        /// <param name="bets">Chosen bets</param>
        /// <param name="round">Round of the game.</param>
        Task<GameRoundDto> Play(string guid, string[] bets, int round);
    }
}
