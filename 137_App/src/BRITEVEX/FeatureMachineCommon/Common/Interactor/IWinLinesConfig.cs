// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;

namespace BRITEVEX.FeatureMachineCommon.Common.Interactor
{
    /// <summary>The machine's win lines: the reel positions each line crosses.</summary>
    public interface IWinLinesConfig
    {
        Dictionary<WinLinesEnum, List<ReelPosition>> WinLinesReelIndexes { get; }
        int MaxReelsCount { get; }
        int MaxLinesCount { get; }
        int GameFieldSize { get; }
    }
}
