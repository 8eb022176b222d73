/*
 * Disposable; derives a base total bet from a given total bet.
 */
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Modifier
{
    public interface ITotalBetModifier: IDisposable
    {
        double GetBaseTotalBet(double totalBet);
    }
}
