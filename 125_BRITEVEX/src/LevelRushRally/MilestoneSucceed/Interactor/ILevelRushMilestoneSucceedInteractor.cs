using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.LevelRushRally.MilestoneSucceed.Interactor
{
    /// <summary>
    /// Взаимодействие со сценарием Level Rush Rally - Milestone Succeed.
    /// </summary>
    public interface ILevelRushMilestoneSucceedInteractor
    {
        /// <summary>
        /// Номер текущего этапа.
        /// </summary>
        int CurrentMilestoneNumber { get; }

        /// <summary>
        /// Номер следующего этапа.
        /// </summary>
        int NextMilestoneNumber { get; }

        /// <summary>
        /// Данные для отображения бустера опыта.
        /// </summary>
        int? XpBooster { get; }

        /// <summary>
        /// Данные для отображения награды за следующий этап.
        /// </summary>
        string NextMilestoneReward { get; }

        /// <summary>
        /// Выбирает карточку по индексу и возвращает предоставляемую выбранной карточкой вью.
        /// </summary>
        /// <param name="milestoneIndex">Индекс этапа прогресс-бара.</param>
        /// <returns>Предоставляемые выбранной карточкой данные.</returns>
        API.ViewContracts.ILevelRushRallyArenaMilestoneView ResolveCardView(int milestoneIndex);

        /// <summary>
        /// Переходит обратно в игру после вращения колеса.
        /// </summary>
        /// <param name="token">Токен согласования отмены задачи.</param>
        /// <returns>Задача на переход в игру.</returns>
        Task<bool> GrabAndGo(CancellationToken token);

        /// <summary>
        /// Продолжает вращение колеса для получения новой карточки.
        /// </summary>
        /// <param name="token">Токен согласования отмены задачи.</param>
        /// <returns>Задача на продолжение вращения колеса.</returns>
        Task<bool> KeepSpinning(CancellationToken token);
    }
}
