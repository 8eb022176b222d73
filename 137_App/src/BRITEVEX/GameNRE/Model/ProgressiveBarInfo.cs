// Written from the program's callers: BRITEVEX.GameNRE.Model.ProgressiveBarInfo is used here but not held by this program: one state of a
// progressive bar, by the names machine 444 calls with (the value it moves from, the value it reaches, the bar's configured size, whether
// the splash plays); the map-progressive builder passes the same four in that order.

namespace BRITEVEX.GameNRE.Model
{
    public partial class ProgressiveBarInfo
    {
        public ProgressiveBarInfo(int currentValue, int maxValue, int confMaxValue, bool runSplash)
        {
            CurrentValue = currentValue;
            MaxValue = maxValue;
            ConfMaxValue = confMaxValue;
            RunSplash = runSplash;
        }

        public int CurrentValue { get; }

        public int MaxValue { get; }

        public int ConfMaxValue { get; }

        public bool RunSplash { get; }
    }
}
