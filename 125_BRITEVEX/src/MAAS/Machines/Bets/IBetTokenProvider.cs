namespace BRITEVEX.MAAS.Machines.Bets
{
    /// <summary>
    /// Провайдер получения токена ставки.
    /// </summary>
    public interface IBetTokenProvider
    {
        /// <summary>
        /// Возвращает токен ставки для определенного значения.
        /// </summary>
        /// <param name="betValue">Значение ставки.</param>
        /// <returns>Токен для отправки на сервер.</returns>
        string GetBetToken(double betValue);

        /// <summary>
        /// Возвращает массив доступных ставок.
        /// </summary>
        /// <returns>Массив доступных ставок.</returns>
        double[] GetBetValues();
    }
}
