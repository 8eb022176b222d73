/*
 * Declares four scroll item states with fixed values 0 to 3.
 */
namespace BRITEVEX.ClansMascot.Character.ItemList.Model
{
    public enum ClanMascotItemScrollState
    {
        Hidden=0,
        Progress=1,
        Complete=2,
        Extend=3,
    }
}
