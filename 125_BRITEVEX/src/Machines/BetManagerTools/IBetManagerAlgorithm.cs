using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.BetManagerTools
{
    /// <summary>
    /// Контракт механизма управления форматом ставки.
    /// </summary>
    public interface IBetManagerAlgorithm
    {
        /// <summary>
        /// Получает текущую ставку.
        /// </summary>
        /// <value>Текущая ставка.</value>
        /// <remarks>Это свойство доступно только для чтения.</remarks>
        double TotalBet { get; }

        /// <summary>
        /// Получает максимальный размер ставки.
        /// </summary>
        /// <value>Максимальный размер ставки.</value>
        /// <remarks>Это свойство доступно только для чтения.</remarks>
        double MaxTotalBet { get; }

        /// <summary>
        /// Получает список доступных ставок.
        /// </summary>
        /// <value>Список доступных ставок.</value>
        /// <remarks>Это свойство доступно только для чтения.</remarks>
        List<double> TotalBets { get; }

        /// <summary>
        /// Получает минимальный размер ставки.
        /// </summary>
        /// <value>Минимальный размер ставки.</value>
        /// <remarks>Это свойство доступно только для чтения.</remarks>
        double MinTotalBet { get; }

        /// <summary>
        /// Получает режим для дополнительных возможностей ставки.
        /// </summary>
        /// <value>Режим для дополнительных возможностей ставки.</value>
        /// <remarks>Это свойство доступно только для чтения.</remarks>
        BetsFeaturesMode BetsFeaturesMode { get; }

        /// <summary>
        /// Получает и задает дополнительные возможности для ставки.
        /// </summary>
        /// <value>Дополнительные возможности для ставки.</value>
        Features SupportedFeatures { get; set; }

        /// <summary>
        /// Получает текущее максимально допустимое заначение для Количество линий выплат.
        /// </summary>
        /// <value>Количество линий выплат.</value>
        /// <remarks>Это свойство доступно только для чтения.</remarks>
        int CurrentLines { get; }

        /// <summary>
        /// Получает максимальное максимально допустимое заначение для Количество линий выплат.
        /// </summary>
        /// <value>Количество линий выплат.</value>
        /// <remarks>Это свойство доступно только для чтения.</remarks>
        int MaxLines { get; }

        /// <summary>
        /// Событие, возникающее в случае изменения ставки.
        /// </summary>
        event System.Action TotalBetChanged;

        /// <summary>
        /// Событие, возникающее в случае изменения количества линий.
        /// </summary>
        event System.Action<int, bool> LinesChanged;

        /// <summary>
        /// Событие, возникающее когда список доступных возможностей обновляется.
        /// </summary>
        event System.Action FeaturesUpdated;

        /// <summary>
        /// Принудительно запускает событие <see cref="TotalBetChanged"/>.
        /// </summary>
        void NotifyTotalBetChanged();

        /// <summary>
        /// Увеличивает текущую ставку до следующего возможного значения.
        /// </summary>
        void IncreaseTotalBet();

        /// <summary>
        /// Уменьшает текущую ставку до предыдущего возможного значения.
        /// </summary>
        void DecreaseTotalBet();

        /// <summary>
        /// Устанавливает требуемую ставку.
        /// </summary>
        /// <param name="totalBet">Устанавливаемая ставка.</param>
        void SetTotalBet(double totalBet);

        /// <summary>
        /// Увеличивает текущую ставку до максимального возможного значения.
        /// </summary>
        /// <param name="silent">Если истина, запрет на провокацию события SetTotalBet.</param>
        void SetMaxTotalBet(bool silent = false);

        /// <summary>
        /// Обновляет ставку по максимуму, как будто она была задана значением по умолчанию.
        /// </summary>
        void UpdateTotalBetToMax();

        /// <summary>
        /// Устанавливает режим для дополнительных возможностей ставки.
        /// </summary>
        /// <param name="mode">Режим для дополнительных возможностей ставки.</param>
        void SetBetsFeaturesMode(BetsFeaturesMode mode);

        /// <summary>
        /// Осуществляет первоначальную инициализацию компонента.
        /// Предполагается использовать только в рамках слотового сценария.
        /// </summary>
        /// <param name="response">Информация о старте игры.</param>
        void OnInitialize(StartGameResponseEx response);

        /// <summary>
        /// Осуществляет первоначальную инициализацию компонента во всех явных нуждах или ситуациях.
        /// Используется в первую очередь в экранах Base Game и Normal.
        /// </summary>
        /// <param name="response">Данные для инициализации.</param>
        /// <param name="gameId">Идентификатор игры.</param>
        void Initialize(StartGameResponseEx response, int gameId);

        /// <summary>
        /// Обновляет текущие возможности ставки с учетом доступных возможностей.
        /// </summary>
        void ActualizeFeatures();

        /// <summary>
        /// Возвращает признак того, используются ли текущие возможности ставки.
        /// </summary>
        /// <returns>Признак того, используются ли текущие возможности ставки.</returns>
        bool IsCurrentFeaturesAvailable();

        /// <summary>
        /// Освобождает ресурсы ставки.
        /// </summary>
        void Dispose();
    }
}
