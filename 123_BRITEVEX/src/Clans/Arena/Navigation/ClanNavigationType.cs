/*
 * Lists the clan navigation sections, such as browsing, my clan, wall, chests and more, with
 * Unknown first.
 */
namespace BRITEVEX.Clans.Arena.Navigation
{
    public enum ClanNavigationType
    {
        Unknown,
        Browsing,
        EditProfile,
        Tutorial,
        FAQ,
        MyClan,
        Wall,
        Chests,
        MascotItems,
        More
    }
}
