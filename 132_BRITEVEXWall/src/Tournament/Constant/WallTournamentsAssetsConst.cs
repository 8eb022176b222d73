/*
 * Holds the asset key under which the tournament icon URL is stored by the provider and read by
 * the presenter.
 */
namespace BRITEVEX.Wall.Tournament.Constant
{
    public class WallTournamentsAssetsConst
    {
        public const string ClanTournamentIconImageUrl = "ClanTournamentIconImageUrl";
    }
}
