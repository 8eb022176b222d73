namespace BRITEVEX.LevelRushRally.TopPanelIndication.Storage
{
    /// <summary>
    /// Хранилище Level Rush Rally для признака того, показывалась ли анимация победы.
    /// </summary>
    public interface ILevelRushRallyTopPanelIndicationStorage
    {
        /// <summary>
        /// Возвращает признак того, была ли показана анимация победы в текущем челлендже.
        /// </summary>
        bool AnimationShowed { get; }

        /// <summary>
        /// Устанавливает признак того, была ли показана анимация победы в текущем челлендже.
        /// </summary>
        /// <param name="showed">Признак того, была ли показана анимация победы в текущем челлендже.</param>
        void SetAnimationShowed(bool showed);
    }
}
