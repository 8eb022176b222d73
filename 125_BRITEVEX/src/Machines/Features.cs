using System;

namespace BRITEVEX.Machines
{
    /// <summary>
    /// Дополнительные возможности для ставки.
    /// </summary>
    [Flags]
    public enum Features
    {
        /// <summary>
        /// Количество линий входящих в ставку.
        /// </summary>
        Lines = 1
    }
}
