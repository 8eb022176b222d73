using System;
using System.Threading.Tasks;
using Facebook.Common;
using BRITEVEX.LevelRushRally.Common.Model;

namespace BRITEVEX.LevelRushRally.TopPanelIndication.Interactor
{
    /// <summary>
    /// Представляет взаимодействие с индикацией Level Rush Rally на верхней панели.
    /// </summary>
    public interface ILevelRushRallyTopPanelIndicationInteractor
    {
        /// <summary>
        /// Открывает экран активного Level Rush Rally.
        /// </summary>
        /// <returns>Задачу открытия экрана активного Level Rush Rally.</returns>
        Task<Unit> OpenActiveChallenge();

        /// <summary>
        /// Возвращает информацию об активном Level Rush Rally.
        /// </summary>
        /// <returns>Информация об активном Level Rush Rally.</returns>
        Task<LevelRushRallyChallengeState> GetCurrentChallenge();

        /// <summary>
        /// Событие обновления прогресса в challenge.
        /// </summary>
        event Action<LevelRushRallyChallengeState> ProgressChanged;
    }
}
