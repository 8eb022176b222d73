// The clan wall's tabs, in the order the wall shows them; a channel belongs to one tab (names as the wall's and the
// clans feature's callers give them).
namespace BRITEVEX.Wall.API
{
    public enum WallTab
    {
        Chat,
        Bonuses,
        Requests,
        Challenges,
        Mascots,
        All,
        Common = Chat,
        Clans = Bonuses,
        Bonus = Bonuses,
        Request = Requests,
        Challenge = Challenges,
        Mascot = Mascots
    }
}
