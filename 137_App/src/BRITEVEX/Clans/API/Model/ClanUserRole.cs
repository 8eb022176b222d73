// A player's role in a clan, as the clans server names it (read case-insensitively); None for one not in it. Admin is
// the Owner and Mentor the Officer under the names 123's lobby also reads them by (the invite button and the chest reward
// page for Admin/Mentor, the member page for Owner/Officer, the owner's kick for a viewer who is Admin); NotMember is None
// (the lobby's join button for a player the search or an invite opens a clan for with no role).
namespace BRITEVEX.Clans.API.Model
{
    public enum ClanUserRole
    {
        None,
        Member,
        Owner,
        Admin = Owner,
        Officer,
        Mentor = Officer,
        Guest,
        NoRole,
        NotMember = None
    }
}
