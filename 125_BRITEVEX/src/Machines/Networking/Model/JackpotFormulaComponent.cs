/*
 * Flags for the parts of a jackpot formula. The values are powers of two, so parts combine with
 * bitwise OR; for example, PrizePool | TotalBet is 3.
 */
using System;

namespace BRITEVEX.Machines.Networking.Model
{
    [Flags]
    public enum JackpotFormulaComponent
    {
        None            = 0,
        PrizePool       = 1,
        TotalBet        = 2,
        Multiplier      = 4,
        AverageTotalBet = 8,
        FreeSpinCount   = 16,
        Bet             = 32        
    }
}
