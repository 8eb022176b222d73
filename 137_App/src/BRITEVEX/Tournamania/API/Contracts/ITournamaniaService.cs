namespace BRITEVEX.Tournamania.API.Contracts
{
    /// <summary>The tournaments the player takes part in, by game.</summary>
    public interface ITournamaniaService
    {
        /// <summary>The contest running on the game, 0 when none.</summary>
        long GetContestForGame(int gameId);
    }
}
