/*
 * Asset key names for a tournament's main visuals; TournamentMainAssets lists the same three keys
 * so they can be handled together.
 */
namespace BRITEVEX.ClansTournaments.Common.Config
{
  public class ClansTournamentsAssetsConst
  {
    public const string ClanLobbyBannerImageUrl = "ClanLobbyBannerImageUrl";
    public const string ArenaTitle = "ArenaTitle";
    public const string ArenaSubTitle = "ArenaSubTitle";
    public static readonly string[] TournamentMainAssets = new string[3]
    {
      "ClanLobbyBannerImageUrl",
      "ArenaTitle",
      "ArenaSubTitle"
    };
  }
}
