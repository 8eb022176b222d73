// A player's role in a clan, as the clans server names it (read case-insensitively); None for one not in it.
namespace BRITEVEX.Clans.API.Model
{
    public enum ClanUserRole
    {
        None,
        Member,
        Owner,
        Admin,
        Officer,
        Mentor,
        Guest,
        NotMember,
        NoRole
    }
}
