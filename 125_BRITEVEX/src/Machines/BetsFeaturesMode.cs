namespace BRITEVEX.Machines
{
    /// <summary>
    /// Режим для дополнительных возможностей ставки.
    /// </summary>
    public enum BetsFeaturesMode
    {
        /// <summary>
        /// Все доступные возможности ставки.
        /// </summary>
        All,

        /// <summary>
        /// Текущие доступные возможности для ставки.
        /// </summary>
        Available,
        AverageBetCalculation,
        ConcreteBetValue,
        Freespins,
        Ignore,
        ToggleOn,
        None
    }
}
