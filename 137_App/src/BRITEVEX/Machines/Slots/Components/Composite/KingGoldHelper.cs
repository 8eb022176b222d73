// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Composite.KingGoldHelper is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    public partial class KingGoldHelper
    {
        public static int GetWildFeatureIndex(dynamic viewReels, global::System.Collections.Generic.List<int> wildIcons) => default;
    }
}
