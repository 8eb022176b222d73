/*
 * Outcome of the level map popup: a set of flags and, for failures, the exception. IsSuccess and
 * NeedProceed each test one flag, so Success|NeedProceed makes both true.
 */
using JetBrains.Annotations;
using System;

namespace BRITEVEX.LevelMap.MapPopup
{
    public class LevelMapPopupResult
    {
        public static readonly LevelMapPopupResult Success
            = new LevelMapPopupResult(LevelMapPopupResultFlag.Success);

        public readonly Exception Exception;
        public readonly LevelMapPopupResultFlag State;

        /// <summary>
        /// Exception stays null for results built from flags.
        /// </summary>
        public LevelMapPopupResult(LevelMapPopupResultFlag state)
        {
            State = state;
        }

        /// <summary>
        /// Failure results carry the Failed flag alone.
        /// </summary>
        public LevelMapPopupResult(Exception exception)
        {
            State     = LevelMapPopupResultFlag.Failed;
            Exception = exception;
        }

        public bool IsSuccess => State.HasFlag(LevelMapPopupResultFlag.Success);
        public bool NeedProceed => State.HasFlag(LevelMapPopupResultFlag.NeedProceed);
    }
}
