// Stand-in written from the program's callers: machine 452's bonus game constants (BRITEVEX.Machines.Games.Game452.Slot.MiniGame.BingorillaBonusGameConstants) are not in the tree;
// typed from their caller (the bonus mini game's resource names, parsed by ResourceMappingUtils), values not shown by it: no resource is renamed (ours).
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.Machines.Games.Game452.Slot.MiniGame
{
    public static class BingorillaBonusGameConstants
    {
        public static Dictionary<string, ObjectPath> ResourceMapping { get; set; } = new Dictionary<string, ObjectPath>();
    }
}
