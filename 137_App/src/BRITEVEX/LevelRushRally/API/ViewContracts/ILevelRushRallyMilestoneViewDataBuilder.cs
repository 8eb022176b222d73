using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;

namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// The data of a challenge's milestone cards (125's LevelRushRallyMilestoneViewDataBuilder), for the milestones
    /// asked, in that order; null when the token ended first.
    /// </summary>
    public interface ILevelRushRallyMilestoneViewDataBuilder
    {
        Task<IReadOnlyList<LevelRushRallyArenaMilestoneViewData>> Build(string challengeId, List<int> milestoneIndexes,
            CancellationToken cancellationToken = default(CancellationToken), bool setupBallinkoIndication = false, bool showNextIndex = false);
    }
}
