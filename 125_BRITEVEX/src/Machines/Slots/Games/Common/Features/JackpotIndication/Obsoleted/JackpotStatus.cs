/*
 * Immutable per-jackpot snapshot: the pool before a spin, the pool after it, the final pool from
 * the feature state, the bet multiplier for the bet-dependent part, and whether the jackpot was
 * won.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Obsoleted
{
    public struct JackpotStatus
    {
        public readonly double OldPrizePool;
        public readonly double PrizePool;
        public readonly double FinalPrizePool;
        public readonly double Multiplier;
        public readonly bool HasWin;

        public JackpotStatus(double oldPrizePool, double prizePool, double finalPrizePool, double multiplier, bool hasWin)
        {
            OldPrizePool = oldPrizePool;
            PrizePool = prizePool;
            FinalPrizePool = finalPrizePool;
            Multiplier = multiplier;
            HasWin = hasWin;
        }
    }
}
