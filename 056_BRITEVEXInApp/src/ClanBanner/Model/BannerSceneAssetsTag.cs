/*
 * Holds the remote-asset tag the banner provider requests before it builds banner views.
 */
namespace BRITEVEX.InApp.ClanBanner.Model
{
    public static class BannerSceneAssetsTag
    {
        public const string ClanLobbyImageBanner = "clan_lobby_image_banner";
    }
}
