// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashReelsModeIdSelector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public partial class CashReelsModeIdSelector
    {
        public CashReelsModeIdSelector() { }
        public CashReelsModeIdSelector(global::System.Collections.Generic.Dictionary<string, int> defaultReelsModeIds, global::System.Collections.Generic.Dictionary<string, int> independentReelsModeIds) { }
        public static int GetDefaultReelsModeId(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
        public static int GetIndependentReelsModeId(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
    }
}
