using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines
{
    /// <summary>
    /// Контракт компонента управляющего ставкой.
    /// </summary>
    public interface IBetManager
    {
        /// <summary>
        /// Получает текущую ставку.
        /// </summary>
        /// <value>Текущая ставка.</value>
        /// <remarks>Это свойство доступно только для чтения.</remarks>
        double TotalBet { get; }

        /// <summary>
        /// Получает минимальный размер ставки.
        /// </summary>
        /// <value>Минимальный размер ставки.</value>
        /// <remarks>Это свойство доступно только для чтения.</remarks>
        double MinTotalBet { get; }

        /// <summary>
        /// Получает максимальный размер ставки.
        /// </summary>
        /// <value>Максимальный размер ставки.</value>
        /// <remarks>Это свойство доступно только для чтения.</remarks>
        double MaxTotalBet { get; }

        /// <summary>
        /// Событие, возникающее в случае изменения ставки.
        /// </summary>
        event Action TotalBetChanged;

        /// <summary>
        /// Массив возможных ставок.
        /// </summary>
        IReadOnlyList<double> TotalBets { get; }

    }
}
