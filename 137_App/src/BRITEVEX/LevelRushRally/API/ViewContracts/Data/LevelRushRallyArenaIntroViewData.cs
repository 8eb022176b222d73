using System.Collections.Generic;

namespace BRITEVEX.LevelRushRally.API.ViewContracts.Data
{
    /// <summary>
    /// What the arena's intro shows: the milestones' cards and when the challenge starts.
    /// </summary>
    public class LevelRushRallyArenaIntroViewData
    {
        public LevelRushRallyArenaIntroViewData(IReadOnlyList<LevelRushRallyArenaMilestoneViewData> milestones, string challengeStartsIn)
        {
            Milestones = milestones;
            ChallengeStartsIn = challengeStartsIn;
        }

        public IReadOnlyList<LevelRushRallyArenaMilestoneViewData> Milestones { get; }

        public string ChallengeStartsIn { get; }
    }
}
