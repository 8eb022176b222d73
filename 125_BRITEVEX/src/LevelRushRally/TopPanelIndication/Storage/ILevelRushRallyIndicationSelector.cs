using System;
using BRITEVEX.Promotions.Indications;

namespace BRITEVEX.LevelRushRally.TopPanelIndication.Storage
{
    /// <summary>
    /// Селектор индикации. Нужен для взаимодействия с верхней панелькой.
    /// </summary>
    public interface ILevelRushRallyIndicationSelector : ITopPanelIndicationSelector
    {
        /// <summary>
        /// Устанавливает активность индикации.
        /// </summary>
        /// <param name="isActive">Определяет активность индикации.</param>
        void SetEnabled(bool isActive);

        /// <summary>
        /// Устанавливает значение даты, до которой будет отображаться индикация.
        /// </summary>
        /// <param name="expiration">Дата, до которой индикация должна быть отображена.</param>
        void SetExpiration(DateTime expiration);
    }
}
