namespace BRITEVEX.MacauBonus.BonusGameContainer.Models
{
    /// <summary>
    /// Тип приза на колесе.
    /// </summary>
    public enum WheelRewardType
    {
        /// <summary>
        /// Не определен.
        /// </summary>
        None,

        /// <summary>
        /// Коэффициент к монетам.
        /// </summary>
        CoinsMultiplier,

        /// <summary>
        /// Сыграть снова.
        /// </summary>
        ExtraPicks,
    }
}
