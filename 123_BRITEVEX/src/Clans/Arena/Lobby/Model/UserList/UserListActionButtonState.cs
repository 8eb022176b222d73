/*
 * Lists the states of the user list action button: hidden, or one of the join, request, cancel or
 * invite buttons.
 */
namespace BRITEVEX.Clans.Arena.Lobby.Model.UserList
{
    public enum UserListActionButtonState
    {
        Hidden,
        JoinClan,
        InviteMoreFriends,
        RequestToJoin,
        CancelRequest,
        Invite
    }
}
