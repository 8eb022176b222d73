// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.Common.Interactor
{
    /// <summary>The win lines; a prize's win line id is the member's value.</summary>
    public enum WinLinesEnum
    {
        HorizontalUpper = 1,
        HorizontalLower = 2,
        HorizontalExtra = 3,
        LeftDiagonal = 4,
        RightDiagonal = 5
    }
}
