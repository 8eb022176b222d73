/*
 * Sources of an arena impression. SmWallBlock has the same value as WallMessage, so the two
 * compare equal and cannot be told apart.
 */
namespace BRITEVEX.ClansChallenges.API.Public.Model
{
    public enum ChallengeArenaImpressionSource
    {
        Unknown,
        ClanLobbyWidget,
        ClanLobbyBanner,
        WallMessage,
        LobbyBanner,
        Banner,
        SmWallBlock = WallMessage
    }
}
