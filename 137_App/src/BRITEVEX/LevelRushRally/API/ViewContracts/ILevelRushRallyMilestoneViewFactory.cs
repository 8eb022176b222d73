using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// Makes a milestone's card (or only its content) for a challenge, with the reward the card shows.
    /// </summary>
    public interface ILevelRushRallyMilestoneViewFactory
    {
        Task<LevelRushMilestoneViewResult<ILevelRushRallyArenaMilestoneView>> CreateMilestoneView(string challengeId, int milestoneIndex,
            CancellationToken cancellationToken = default(CancellationToken), bool setupBallinkoIndication = false, bool isFromPreviousMilestone = false);

        Task<LevelRushMilestoneViewResult<ILevelRushRallyArenaMilestoneViewContent>> CreateMilestoneContentView(string challengeId,
            int milestoneIndex, CancellationToken cancellationToken = default(CancellationToken), bool showNextIndex = false);
    }
}
