namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Modifier
{
    public enum ModifierType
    {
        /// <summary>
        /// TotalBetMode is the only modifier kind.
        /// </summary>
        TotalBetMode
    }
}
