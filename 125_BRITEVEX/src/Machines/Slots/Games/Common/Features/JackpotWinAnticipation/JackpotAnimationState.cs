namespace BRITEVEX.Machines.Slots.Games.Common.Features.JackpotWinAnticipation
{
    /// <summary>
    /// States for jackpot anticipation win animations
    /// </summary>
    public enum JackpotAnimationState
    {
        /// <summary>
        /// Animation state after RE spin response for jackpot anticipation win.
        /// </summary>
        Show,

        /// <summary>
        /// Animation state for hiding win jackpot.
        /// </summary>
        Hide,

        /// <summary>
        /// Animation state for restoring win jackpot.
        /// </summary>
        Restore,

        /// <summary>
        /// Animation state for removing by skipping 'Show' state.
        /// </summary>
        Remove,
    }
}
