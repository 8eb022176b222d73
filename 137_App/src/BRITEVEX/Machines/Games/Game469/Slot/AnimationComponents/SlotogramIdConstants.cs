// Stand-in written from the program's callers: machine 469's scene state ids (BRITEVEX.Machines.Games.Game469.Slot.AnimationComponents.SlotogramIdConstants) are not in the tree;
// typed from their callers (the slot background's grid states and the respin text's states, sent as state names), values not shown by them.
namespace BRITEVEX.Machines.Games.Game469.Slot.AnimationComponents
{
    public static class SlotogramIdConstants
    {
        public static class GridStateIds
        {
            public static string Default { get; set; }
            public static string FreeSpin { get; set; }
        }

        public static class TextState
        {
            public static string ReSpinMany { get; set; }
        }
    }
}
