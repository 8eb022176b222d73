using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;

namespace BRITEVEX.LevelRushRally
{
    /// <summary>
    /// The data of a challenge's milestone cards (125's LevelRushRallyMilestoneViewDataBuilder), for the milestones
    /// asked, in that order; null when the token ended first. (In the namespace that both 060's view factory and 125's
    /// builder reach.)
    /// </summary>
    public interface ILevelRushRallyMilestoneViewDataBuilder
    {
        Task<IReadOnlyList<LevelRushRallyArenaMilestoneViewData>> Build(string challengeId, IReadOnlyList<int> milestoneIndexes,
            CancellationToken cancellationToken = default(CancellationToken), bool setupBallinkoIndication = false, bool showNextIndex = false);
    }
}
