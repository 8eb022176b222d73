namespace BRITEVEX.Machines.BetCalculatorTools
{
    /// <summary>
    /// Контракт механизма расчета ставки.
    /// </summary>
    public interface IBetCalculatorAlgorithm
    {
        /// <summary>
        /// Уменьшает текущую ставку до указанного значения.
        /// </summary>
        /// <param name="value">Значение ставки.</param>
        /// <returns>Признак того, что ставка была изменена.</returns>
        bool DecreaseTotalBetTo(double value);

        /// <summary>
        /// Изменяет текущую ставку на значение, которое выше или равно параметру <paramref name="value"/>.
        /// </summary>
        /// <param name="value">Значение устанавливаемой ставки.</param>
        void ChangeTotalBetHigherOrEqualThen(double value);

        /// <summary>
        /// Изменяет текущую ставку на значение, которое ниже или равно параметру <paramref name="value"/>.
        /// </summary>
        /// <param name="value">Значение устанавливаемой ставки.</param>
        /// <param name="decreaseLines">Разрешено ли изменять количество линий.</param>
        void ChangeTotalBetLowerOrEqualThen(double value, bool decreaseLines);

        /// <summary>
        /// Возвращает ставку для указанной общей ставки.
        /// </summary>
        /// <param name="totalBet">Общая ставка.</param>
        /// <returns>Ставка.</returns>
        double GetBetForTotalBet(double totalBet);

        /// <summary>
        /// Возвращает общую ставку, которая выше или равна параметру <paramref name="value"/>.
        /// </summary>
        /// <param name="value">Значение ставки.</param>
        /// <returns>Общая ставка.</returns>
        double GetHigherOrEqualTotalBetThen(double value);

        /// <summary>
        /// Возвращает общую ставку, которая ниже или равна параметру <paramref name="value"/>.
        /// </summary>
        /// <param name="value">Значение ставки.</param>
        /// <returns>Общая ставка.</returns>
        double GetLowerOrEqualTotalBetThen(double value);

        /// <summary>
        /// Возвращает общую ставку, которая ниже параметра <paramref name="value"/>.
        /// </summary>
        /// <param name="value">Значение ставки.</param>
        /// <returns>Общая ставка.</returns>
        double GetLowerTotalBetThen(double value);
    }
}
