// How a clan is joined, as the clans server names it (sent upper-cased): open to all, or on request.
namespace BRITEVEX.Clans.API.Model
{
    public enum ClanType
    {
        Unknown,
        Public,
        Private,
        Open,
        Invite,
        RequestOnly,
        Slotomania
    }
}
