// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Storage.Session
{
    /// <summary>What the player won in this opening of the machine.</summary>
    public interface ISessionStatsStorage
    {
        IEnumerable<PrizeModel> Prizes { get; }
    }
}
