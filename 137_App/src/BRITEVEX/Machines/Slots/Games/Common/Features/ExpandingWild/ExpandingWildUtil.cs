// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.ExpandingWildUtil is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild
{
    public partial class ExpandingWildUtil
    {
        public static global::System.Collections.Generic.List<global::BRITEVEX.GameNRE.Model.NreUpgradeWinInfo> GetExpandedInfos(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse, int wildIconExpandedIndex) => default;
        public static bool WinLinesContainsExpandingWildIcons(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::System.Collections.Generic.List<global::BRITEVEX.GameNRE.Model.NreUpgradeWinInfo> expandingWildInfos, bool arg2) => default;
    }
}
