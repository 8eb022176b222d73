// Stand-in written from the program's callers: machine 442's rapid-fire bonus constants (BRITEVEX.Machines.Games.Game442.RapidFireMiniGameConstants) are not in the tree;
// typed from their callers (SlotComponents442: the bonus id the bonus and mini-game components share, the mini game's resource names), values not shown by them.
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.Machines.Games.Game442
{
    public static class RapidFireMiniGameConstants
    {
        public static int BonusId { get; set; }
        public static Dictionary<string, ObjectPath> ResourceMapping { get; set; }
    }
}
