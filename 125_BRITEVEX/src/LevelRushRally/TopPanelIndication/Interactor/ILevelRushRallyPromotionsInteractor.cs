using System;
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.Common.Model;

namespace BRITEVEX.LevelRushRally.TopPanelIndication.Interactor
{
    /// <summary>
    /// Получает состояние активного Level Rush Rally.
    /// </summary>
    public interface ILevelRushRallyPromotionsInteractor
    {
        /// <summary>
        /// Событие о завершению челленджа
        /// </summary>
        event Action ChallengeFinished;

        /// <summary>
        /// Событие смены состояния челленджа.
        /// </summary>
        event Action<LevelRushRallyChallengeState> StateChanged;

        /// <summary>
        /// Получает состояние активного Level Rush Rally.
        /// </summary>
        /// <returns>Состояние активного Level Rush Rally.</returns>
        Task<LevelRushRallyChallengeState> GetCurrentState();

        /// <summary>
        /// Возвращает признак того, была ли показана анимация победы.
        /// </summary>
        bool AnimationShowed { get; }

        /// <summary>
        /// Устанавливает признак того, была ли показана анимация победы.
        /// </summary>
        /// <param name="showed">Признак того, была ли показана анимация победы.</param>
        void SetAnimationShowed(bool showed);
    }
}
