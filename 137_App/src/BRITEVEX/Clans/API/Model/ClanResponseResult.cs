// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.ClanResponseResult is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model
{
    public enum ClanResponseResult
    {
        ClanHasNoSlots,
        ErrorClanDoesntExist,
        ErrorClanIsFull,
        ErrorStatusIsMismatch,
        ErrorUserIsInClan,
        Failed,
        Ok,
        Removed,
        Success,
        TierRequirementsAreNotMet,
        UserCanNotJoinToMoreThanOneClan,
        UserRequestPending
    }
}
