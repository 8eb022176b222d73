namespace BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates
{
    /// <summary>
    /// Represents the state of the base progressive (pots) machine.
    /// </summary>
    public enum ProgressiveLockState
    {
        /// <summary>
        /// Explicit values keep locked and unlocked stable if members are reordered.
        /// </summary>
        Locked = 0,

        Unlocked = 1
    }
}
