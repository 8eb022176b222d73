using BRITEVEX.LevelRushRally.API.ViewContracts;

namespace BRITEVEX.LevelRushRally.MilestoneSucceed.Storage
{
    /// <summary>
    /// Взаимодействие с хранилищем карточек этапов.
    /// </summary>
    public interface ILevelRushMilestoneCardsStorage
    {
        /// <summary>
        /// Сохраняет данные для вью карточки этапа.
        /// </summary>
        /// <param name="milestoneIndex">Индекс этапа.</param>
        /// <param name="viewData">Данные карточки.</param>
        void SaveCard(int milestoneIndex, LevelRushMilestoneViewResult<ILevelRushRallyArenaMilestoneView> viewData);

        /// <summary>
        /// Возвращает данные для вью карточки этапа.
        /// </summary>
        /// <param name="milestoneIndex">Индекс этапа.</param>
        /// <returns>Данные карточки.</returns>
        LevelRushMilestoneViewResult<ILevelRushRallyArenaMilestoneView> GetCard(int milestoneIndex);
    }
}
