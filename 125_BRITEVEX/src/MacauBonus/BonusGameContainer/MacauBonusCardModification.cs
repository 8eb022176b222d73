namespace BRITEVEX.MacauBonus.BonusGameContainer
{
    /// <summary>
    /// Модификация выбранной карточки.
    /// </summary>
    public enum MacauBonusCardModification
    {
        /// <summary>
        /// Модификация отсутствует.
        /// </summary>
        None,

        /// <summary>
        /// Добавлен новый сектор с монетами.
        /// </summary>
        NewSlice,

        /// <summary>
        /// Отрицательный сектор умножен.
        /// </summary>
        WorstSliceMultiplied,

        /// <summary>
        /// Положительный сектор умножен.
        /// </summary>
        BestSliceMultiplied,

        /// <summary>
        /// Монеты на барабане удвоены.
        /// </summary>
        DoubleAllCredits,

        /// <summary>
        /// Лучший сектор дублируется, либо если нет положительного сектора, то добавляется новый с монетами.
        /// </summary>
        DuplicateBest,

        /// <summary>
        /// Удаляется худший сектор.
        /// </summary>
        RemoveBad,

        /// <summary>
        /// Добавляется 2 волчка.
        /// </summary>
        PlusTwoSpins,

        /// <summary>
        /// Совершить 1 волчок.
        /// </summary>
        Spin,

        /// <summary>
        /// The action builder's name for None: no modification.
        /// </summary>
        NoModification = None,
    }
}
