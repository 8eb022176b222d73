// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Storage.Session
{
    public class SessionStatsStorage : ISessionStatsStorage, ISessionStatsStorageMutable, BRITEVEX.AceMachine.Common.Storage.ISessionStatsStorage, BRITEVEX.AceMachine.Common.Storage.ISessionStatsStorageMutable
    {
        public Dictionary<string, PrizeModel> AggregatedPrizes { get; } = new Dictionary<string, PrizeModel>();
        public IEnumerable<PrizeModel> Prizes => AggregatedPrizes.Values;
    }
}
