/*
 * Lists the actions a member takes in the clan lobby, from entering to opening and closing the
 * clan info.
 */
namespace BRITEVEX.Clans.Arena.Lobby.Model
{
    public enum MemberClanLobbyUserAction
    {
        Unknown,
        Entered,
        InviteClicked,
        ChestRewardsClicked,
        ChestInfoClicked,
        ClanInfoOpened,
        ClanInfoClosed,
    }
}
