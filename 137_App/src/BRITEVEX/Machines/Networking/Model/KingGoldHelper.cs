// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.KingGoldHelper is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class KingGoldHelper
    {
        public static int GetWildFeatureIndex(dynamic viewReels, global::System.Collections.Generic.List<int> wildIcons) => default;
    }
}
