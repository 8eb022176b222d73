namespace BRITEVEX.Machines.Games.Game487.Slot.CoinGrab
{
    /// <summary>
    /// Defines kind of jackpot.
    /// </summary>
    public enum HappyLionJackpotType
    {
        /// <summary>
        /// Major.
        /// </summary>
        Major = 1,
        /// <summary>
        /// Minor.
        /// </summary>
        Minor = 2,
        /// <summary>
        /// Mini.
        /// </summary>
        Mini = 3,
        /// <summary>
        /// Grand.
        /// </summary>
        Grand = 4
    }
}
