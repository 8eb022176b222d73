/*
 * Converts between a plain total bet and a composite total bet, gives the base and current values,
 * and raises CompositeTotalBetChanged when the composite value changes.
 */
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts
{
    public interface ICompositeTotalBet
    {
        double GetBaseTotalBet();
        double CurrentTotalBet { get; }
        event Action CompositeTotalBetChanged;
        double GetCompositeTotalBet(double totalBet);
        double GetLowerTotalBet(double totalBet);
        double GetTotalBetByCompositeTotalBet(double compositeTotalBet);
    }
}
