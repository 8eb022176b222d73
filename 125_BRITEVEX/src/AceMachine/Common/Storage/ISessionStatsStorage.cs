/*
 * Declares a read view that exposes session prizes as a sequence, and a separate mutable view that
 * keeps prizes in a dictionary keyed by string.
 */
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.AceMachine.Common.Storage
{
    internal interface ISessionStatsStorage
    {
        IEnumerable<PrizeModel> Prizes { get; }
    }

    internal interface ISessionStatsStorageMutable
    {
        Dictionary<string, PrizeModel> AggregatedPrizes { get; }
    }
}
