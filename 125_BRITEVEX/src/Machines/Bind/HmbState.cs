namespace BRITEVEX.Machines.Bind
{
    /// <summary>
    /// Состояния Hit me bonus.
    /// </summary>
    public enum HmbState
    {
        /// <summary>
        /// Выключен.
        /// </summary>
        Off,

        /// <summary>
        /// Включенно.
        /// </summary>
        On,

        /// <summary>
        /// В процессе.
        /// </summary>
        InProgress,

        /// <summary>
        /// Завершенно.
        /// </summary>
        Completed
    }
}
