/*
 * Current feature bet, plus an event that passes a double when the bet changes.
 */
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts
{
    public interface IFeatureBet
    {
        double CurrentFeatureBet { get; }
        event Action<double> FeatureBetChanged;
    }
}
