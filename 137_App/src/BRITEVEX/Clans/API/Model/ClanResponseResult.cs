// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.ClanResponseResult is used here but not held by this program.
// The answer to a join: 123's model builder gives Success and the refusals by the server's code (ClanHasNoSlots, ...),
// which the guest lobby reads as Ok and the join error popup as ErrorClanIsFull, ...; each pair is one value.

namespace BRITEVEX.Clans.API.Model
{
    public enum ClanResponseResult
    {
        ClanHasNoSlots,
        ErrorClanIsFull = ClanHasNoSlots,
        Removed,
        ErrorClanDoesntExist = Removed,
        TierRequirementsAreNotMet,
        ErrorStatusIsMismatch = TierRequirementsAreNotMet,
        UserCanNotJoinToMoreThanOneClan,
        ErrorUserIsInClan = UserCanNotJoinToMoreThanOneClan,
        Failed,
        Ok,
        Success = Ok,
        UserRequestPending
    }
}
