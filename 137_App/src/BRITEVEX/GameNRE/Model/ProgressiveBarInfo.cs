// Written from the program's callers: BRITEVEX.GameNRE.Model.ProgressiveBarInfo is used here but not held by this program: one state of a
// progressive bar, by the names machine 444 calls with (the value it moves from, the value it reaches, the bar's configured size, whether
// the splash plays); the map-progressive builder passes the same four in that order. Its action builders read them as the
// dto's collecting info: the progress it moves from, the progress reached, the bar's size, and whether the bar moves.

namespace BRITEVEX.GameNRE.Model
{
    public partial class ProgressiveBarInfo
    {
        public ProgressiveBarInfo(int currentValue, int maxValue, int confMaxValue, bool runSplash)
        {
            PreviousProgress = currentValue;
            CurrentProgress = maxValue;
            ProgressSize = confMaxValue;
            IsAvailable = runSplash;
        }

        public int PreviousProgress { get; }

        public int CurrentProgress { get; }

        public int ProgressSize { get; }

        public bool IsAvailable { get; }
    }
}
