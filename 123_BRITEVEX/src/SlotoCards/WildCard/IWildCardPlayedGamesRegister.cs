/*
 * Records played games by string id, with add, remove and a membership check.
 */
namespace BRITEVEX.SlotoCards.WildCard
{
    public interface IWildCardPlayedGamesRegister
    {
        void AddGame(string gameId);
        void RemoveGame(string gameId);
        bool IsGamePlayed(string gameId);
    }
}
