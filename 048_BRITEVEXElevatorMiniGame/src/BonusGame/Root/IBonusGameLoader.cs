/*
 * Asynchronous operations on bonus games: listing existing games of a type, previewing a game,
 * playing a pick, and sending each of three confirmations. Every call except the game list returns
 * the resulting BonusGameState.
 */
using System.Threading.Tasks;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Root
{
    internal interface IBonusGameLoader
    {
        Task<BonusGameExistingGame[]> LoadExistingGames(string gameType);
        Task<BonusGameState> GetGamePreview(string gameUid);
        Task<BonusGameState> PlayBonusGame(string gameUid, int pickedItemId);
        Task<BonusGameState> ForceEndGameConfirmation(string gameUid);
        Task<BonusGameState> EndGameConfirmation(string gameUid);
        Task<BonusGameState> BombConfirmation(string gameUid);
    }
}
