namespace BRITEVEX.LevelRushRally.MilestoneSucceed.Presenter
{
    /// <summary>
    /// Результат показа этапа успеха.
    /// </summary>
    public enum LevelRushMilestoneSucceedShowResult
    {
        /// <summary>
        /// Процедура не отработала, произошёл сбой.
        /// </summary>
        None,

        /// <summary>
        /// Было выбрано продолжение крутить колесо.
        /// </summary>
        KeepSpinning,

        /// <summary>
        /// Был осуществлён выход из игрового сценария.
        /// </summary>
        Exited,
    }
}
