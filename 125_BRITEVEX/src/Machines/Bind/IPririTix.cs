using System;
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.Machines.Bind
{
    /// <summary>
    /// Контракт фабрики слотов.
    /// </summary>
    public interface IPririTix : IPririTixInfo, IDisposable
    {
        /// <summary>
        /// Получить данные слота по произвольному идентификатору.
        /// </summary>
        /// <param name="gameId">Идентификатор игры для которого надо получить данные слота.</param>
        /// <returns>Данные слота.</returns>
        ISlotData GetSlotData(int gameId);
    }
}
