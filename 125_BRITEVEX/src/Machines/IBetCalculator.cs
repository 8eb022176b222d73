namespace BRITEVEX.Machines
{
    /// <summary>
    /// Компонент для позволяет установить ставку с точными правилами округления.
    /// </summary>
    public interface IBetCalculator
    {
        /// <summary>
        /// Изменяет текущую ставку <see cref="IBetManager.TotalBet"/> на значение, которое ниже или равно параметру <paramref name="value"/>.
        /// </summary>
        /// <param name="value">Значение устанавливаемой ставки.</param>
        /// <param name="decreaseLines">Разрешено ли изменяьт количество линий?</param>
        void ChangeTotalBetLowerOrEqualThen(double value, bool decreaseLines);

        /// <summary>
        /// Изменяет текущую ставку <see cref="IBetManager.TotalBet"/> на значение, которое выше или равно параметру <paramref name="value"/>.
        /// </summary>
        /// <param name="value">Значение устанавливаемой ставки.</param>
        void ChangeTotalBetHigherOrEqualThen(double value);
    }
}
