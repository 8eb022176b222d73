// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Storage.Session
{
    public interface ISessionStatsStorageMutable
    {
        /// <summary>The prizes won, summed by their icon.</summary>
        Dictionary<string, PrizeModel> AggregatedPrizes { get; }
    }
}
