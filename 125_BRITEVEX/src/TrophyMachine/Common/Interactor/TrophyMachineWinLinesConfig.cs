/*
 * Builds, once in the constructor, a map from each win line to the positions it covers on a
 * three-reel board. Each line is generated by GetReelsPositions from a starting row and a per-reel
 * row step.
 */
using BRITEVEX.FeatureMachineCommon.Common.Interactor;
using System.Collections.Generic;

namespace BRITEVEX.TrophyMachine.Common.Interactor
{
    public class TrophyMachineWinLinesConfig : IWinLinesConfig
    {
        private int _maxReelsCount;
        private int _maxLinesCount;

        private Dictionary<WinLinesEnum, List<ReelPosition>> _winLinesReelIndexes;

        public Dictionary<WinLinesEnum, List<ReelPosition>> WinLinesReelIndexes => _winLinesReelIndexes;

        public int MaxReelsCount => _maxReelsCount;

        public int MaxLinesCount => _maxLinesCount;

        public int GameFieldSize => 3;

        public TrophyMachineWinLinesConfig()
        {
            // Both counts are set before PopulateWinLines because GetReelsPositions and the
            // RightDiagonal start row read MaxReelsCount. Reordering these lines would produce
            // empty lines.
            _maxReelsCount = 3;
            _maxLinesCount = 3;
            PopulateWinLines();
        }

        private void PopulateWinLines()
        {
            _winLinesReelIndexes = new Dictionary<WinLinesEnum, List<ReelPosition>>();

            // Walks every enum value. A value with no matching case gets no entry, so indexing
            // WinLinesReelIndexes with it would throw KeyNotFoundException.
            foreach (WinLinesEnum winLine in System.Enum.GetValues(typeof(WinLinesEnum)))
            {
                switch (winLine)
                {
                    case WinLinesEnum.HorizontalUpper:
                        _winLinesReelIndexes.Add(winLine, GetReelsPositions(1));
                        break;
                    case WinLinesEnum.HorizontalLower:
                        _winLinesReelIndexes.Add(winLine, GetReelsPositions(0));
                        break;
                    case WinLinesEnum.HorizontalExtra:
                        _winLinesReelIndexes.Add(winLine, GetReelsPositions(2));
                        break;
                    case WinLinesEnum.LeftDiagonal:
                        // Starts at row 0 and steps +1 per reel, giving (0,0), (1,1), (2,2).
                        _winLinesReelIndexes.Add(winLine, GetReelsPositions(0, 1));
                        break;
                    case WinLinesEnum.RightDiagonal:
                        // Starts at row MaxReelsCount - 1 = 2 and steps -1 per reel, giving (0,2),
                        // (1,1), (2,0).
                        _winLinesReelIndexes.Add(winLine, GetReelsPositions(MaxReelsCount - 1, -1));
                        break;
                }
            }
        }

        /// <summary>
        /// Emits one position per reel index from 0 to MaxReelsCount - 1, starting at lineIndex and
        /// adding increment after each reel. The default step of 0 gives a horizontal line; for
        /// example, row 2 yields (0,2), (1,2), (2,2).
        /// </summary>
        private List<ReelPosition> GetReelsPositions(int lineIndex, int increment = 0)
        {
            List<ReelPosition> reelIndexes = new List<ReelPosition>();
            var archRowIndex = lineIndex;
            for (int i = 0; i < MaxReelsCount; i++)
            {
                reelIndexes.Add(new ReelPosition(i, archRowIndex));
                archRowIndex += increment;
            }
            return reelIndexes;
        }
    }
}
