namespace BRITEVEX.Lucky8DiceBonus.BonusGameContainer.Dto
{
    /// <summary>
    /// Вид уровня в игровом процессе.
    /// </summary>
    public enum Lucky8DiceBonusLevelType
    {
        /// <summary>
        /// Значение не задано.
        /// </summary>
        None,

        /// <summary>
        /// Выбор комбинаций.
        /// </summary>
        Pick,

        /// <summary>
        /// Play Again, обязательный уровень, предпоследний, когда нужно сыграть еще раз.
        /// </summary>
        PlayAgain,

        /// <summary>
        /// Играем, обязательный уровень, когда игра уже состоялась, и мы анимируем все.
        /// </summary>
        PlayedAgain,

        // The names the data builder gives a plain pick level and the end of the game.
        Default = Pick,

        End = None,
    }
}
