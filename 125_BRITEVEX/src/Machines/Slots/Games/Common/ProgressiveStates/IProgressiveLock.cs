using System;

namespace BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates
{
    /// <summary>
    /// Lock state of the base progressive, with events for its first value and later changes.
    /// </summary>
    public interface IProgressiveLock
    {
        /// <summary>
        /// Returns true if the base progressive is unlocked
        /// </summary>
        Boolean IsProgressiveUnlocked { get; }

        /// <summary>
        /// return the minimum total bet value necessary for the pot to be unlocked
        /// </summary>
        Double GetMinTotalBetForUnlock();

        /// <summary>
        /// Fired when state of base progressive is changed.
        /// </summary>
        event Action<ProgressiveLockState> ProgressiveStateChanged;

        /// <summary>
        /// Fired when state of base progressive is initialized.
        /// </summary>
        event Action<ProgressiveLockState> ProgressiveStateInited;
    }
}
