// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.Common.Interactor
{
    /// <summary>A cell of the game field: a reel and a row on it.</summary>
    public struct ReelPosition
    {
        public ReelPosition(int reelIndex, int rowIndex)
        {
            ReelIndex = reelIndex;
            RowIndex = rowIndex;
        }

        public int ReelIndex { get; }
        public int RowIndex { get; }
    }
}
