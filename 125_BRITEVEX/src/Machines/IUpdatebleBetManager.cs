using System;

namespace BRITEVEX.Machines
{
    /// <summary>
    /// Контракт компонента управления ставкой с обновляемыми возможностями.
    /// </summary>
    public interface IUpdatebleBetManager
    {
        /// <summary>
        /// Событие, возникающее когда список доступных возможностей обновляется.
        /// </summary>
        event Action FeaturesUpdated;

        /// <summary>
        /// Возвращает признак того, доступны ли текущие возможности ставки.
        /// </summary>
        /// <returns>Признак доступности текущих возможностей ставки.</returns>
        bool IsCurrentFeaturesAvailable();

        /// <summary>
        /// Обновляет текущие возможности ставки с учетом доступных возможностей.
        /// </summary>
        void ActualizeFeatures();
    }
}
