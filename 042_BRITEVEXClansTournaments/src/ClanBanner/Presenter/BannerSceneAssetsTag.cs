/*
 * Holds the asset tag that ClanTournamentBannersProvider requests before it builds banner
 * presenters.
 */
namespace BRITEVEX.ClansTournaments.ClanBanner.Presenter
{
  public static class BannerSceneAssetsTag
  {
    public const string ClanLobbyTournamentBanner = "clan_lobby_tournament_banner";
  }
}
