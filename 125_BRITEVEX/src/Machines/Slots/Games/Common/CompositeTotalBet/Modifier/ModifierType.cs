namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Modifier
{
    public enum ModifierType
    {
        /// <summary>
        /// TotalBetMode is the only modifier kind.
        /// </summary>
        TotalBetMode,

        // The names the modifier creator switches on: the total-bet-mode modifier, and the default (no) modifier.
        TotalBetModeModifier = TotalBetMode,
        Default
    }
}
