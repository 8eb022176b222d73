// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.ClanStatus is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model
{
    public enum ClanStatus
    {
        My,
        Requested,
        Unknown
    }
}
