// Stand-in written from the program's callers: machine 442's bonus popup event ids (BRITEVEX.Machines.Games.Game442.BonusResourceKeys) are not in the tree;
// typed from their caller (ShowPopupComponent.AddShowPopupCommandBuilder's event id), values not shown by it.
namespace BRITEVEX.Machines.Games.Game442
{
    public static class BonusResourceKeys
    {
        public static string RapidFireBonusStart { get; set; }
        public static string RapidFireBonusWin { get; set; }
    }
}
