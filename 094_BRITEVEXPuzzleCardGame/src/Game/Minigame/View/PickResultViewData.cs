/*
 * Turns a pick result into display data by formatting its reward value once and pairing that text
 * with the original result, so views read a ready-made string.
 */
using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View
{
    public static class PickResultViewDataUtils
    {
        /// <summary>
        /// One formatter instance, built with the "#,0" pattern, is shared by every call.
        /// </summary>
        private static readonly IValueFormatter _prizeValueFormatter = new StaticFormatterShort("#,0");

        public static PuzzleGamePickResultViewData CreatePickResultViewData(PuzzleGamePickResult pickResult)
        {
            var valueStr = _prizeValueFormatter.Format(pickResult.Reward.Value);
            return new PuzzleGamePickResultViewData(pickResult, valueStr);
        }
    }

    /// <summary>
    /// Immutable, because both values are set only in the constructor.
    /// </summary>
    public class PuzzleGamePickResultViewData
    {
        public PuzzleGamePickResultViewData(PuzzleGamePickResult pickResult, string valueStr)
        {
            PickResult = pickResult;
            ValueStr = valueStr;
        }

        public PuzzleGamePickResult PickResult { get; }

        public string ValueStr { get; }
    }
}
