// Stand-in written from the program's callers: BRITEVEX.GameNRE.ParsingResult.ParsingResultExtensions is used here but not held by this program.

namespace BRITEVEX.GameNRE.ParsingResult
{
    public static partial class ParsingResultExtensions
    {
        public static bool IsAnyPreviousReelAccelerated<TT>(this global::System.Collections.Generic.IReadOnlyList<TT> self, int reel) => default;
        public static bool IsReelLastForCurrentTriggerWinCombination<TT>(this global::System.Collections.Generic.IReadOnlyList<TT> self, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel.ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo) => default;
    }
}
