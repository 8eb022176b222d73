using System;
using BRITEVEX.LevelRushRally.Common.Service.Dto;

namespace BRITEVEX.LevelRushRally.NotificationMonitoring.Service
{
    /// <summary>
    /// Интерфейс для работы с сервисом нотификаций Level Rush Rally
    /// </summary>
    public interface ILevelRushRallyNotificationService
    {
        /// <summary>
        /// Событие оповещает о начале челленджа для игрока.
        /// </summary>
        event Action<LevelRushRallyChallengeDto> ChallengeStarted;

        /// <summary>
        /// Событие оповещает об успешном завершении челленджа для игрока.
        /// </summary>
        event Action<LevelRushRallyChallengeSucceedDto> ChallengeSucceed;
    }
}
