using System;

namespace BRITEVEX.Lucky8DiceBonus.BonusGameContainer.Dto
{
    /// <summary>
    /// Состояния кубика.
    /// </summary>
    [Flags]
    public enum Lucky8DiceBonusDiceState
    {
        /// <summary>
        /// Нет состояния.
        /// </summary>
        None = 1,

        /// <summary>
        /// Состояние победной комбинации.
        /// </summary>
        Winning = 2,

        /// <summary>
        /// Состояние не выбранного.
        /// </summary>
        Unselected = 4,

        /// <summary>
        /// Состояние, когда кубик зафиксирован.
        /// </summary>
        Stick = 8,

        /// <summary>
        /// Состояние, когда кубик крутится.
        /// </summary>
        Roll = 16,
    }
}
