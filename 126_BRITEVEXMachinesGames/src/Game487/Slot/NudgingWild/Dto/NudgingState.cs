namespace BRITEVEX.Machines.Games.Game487.Slot.NudgingWild.Dto
{
    /// <summary>
    /// Nudging state.
    /// </summary>
    public enum NudgingState
    {
        /// <summary>
        /// No nudging animation.
        /// </summary>
        None,
        /// <summary>
        /// Nudging up animation.
        /// </summary>
        NudgingUp,
        /// <summary>
        /// Nudging down animation.
        /// </summary>
        NudgingDown,
        /// <summary>
        /// Nudging expanded animation.
        /// </summary>
        NudgingExpanded,
    }
}
