namespace BRITEVEX.WheelGrizzlyKing.BonusGameContainer.Models
{
    /// <summary>
    /// Kind of sector on the bonus wheel.
    /// </summary>
    public enum GrizzlyKingSectorType
    {
        /// <summary>
        /// Multiplier field.
        /// </summary>
        Multiplier,

        /// <summary>
        /// Repeat win from previous spin.
        /// </summary>
        RepeatWin
    }
}
