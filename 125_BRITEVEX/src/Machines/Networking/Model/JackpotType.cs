/*
 * Kinds of jackpot calculation; OnlyJackpot is the default zero value.
 */
namespace BRITEVEX.Machines.Networking.Model
{
    public enum JackpotType
    {
        OnlyJackpot,
        JackpotWithTotalBet,
        JackpotWithAverageTotalBet,
        JackpotWithBetAndFreeSpins,
        JackpotMultiplier,
        WinLineJackpotMultiplier,
        JackpotWithBaseTotalBet
    }
}
