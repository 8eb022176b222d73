namespace BRITEVEX.Machines.Games.Game487.Slot.CrackItAnimation.Helpers
{
    /// <summary>
    /// Directions within the icon matrix; the numeric values are set explicitly and should stay
    /// stable.
    /// </summary>
    public enum MatrixDirection
    {
        /// <summary>
        /// Top direction.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Right direction.
        /// </summary>
        Right = 1,

        /// <summary>
        /// Left direction.
        /// </summary>
        Left = 2,

        /// <summary>
        /// Bot direction.
        /// </summary>
        Bot = 3
    }
}
