namespace BRITEVEX.Lucky8DiceBonus.BonusGameContainer.Dto
{
    /// <summary>
    /// Внутриигровой переключатель состояний кнопки title при броске кубика с учётом первого или повторного бросков.
    /// </summary>
    public enum Lucky8DiceBonusRollTitleMode
    {
        /// <summary>
        /// Первый клик по кубику.
        /// </summary>
        FirstClick,

        /// <summary>
        /// Повторные нажатия на кубик.
        /// </summary>
        ContinueClick,

        // The name the action builder gives the first roll's title.
        Roll = FirstClick,
    }
}
