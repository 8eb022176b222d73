// The clans server's error codes of a refused join (POST {id}/join). Their values are not in the tree: numbered after
// the clan-not-found code ClansApi names (270001), where no other code is.
namespace BRITEVEX.Clans.API.Chests.Model.State
{
    public enum JoinClanErrorCode : long
    {
        ClanHasNoSlots = 270002,
        MinTierIsHigher = 270003,
        UserRequestPending = 270004,
        UserAlreadyInClan = 270005,
        MaxClanMembersReached = 270006
    }
}
