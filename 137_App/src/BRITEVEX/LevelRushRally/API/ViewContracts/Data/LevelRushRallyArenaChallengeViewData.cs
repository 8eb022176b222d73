namespace BRITEVEX.LevelRushRally.API.ViewContracts.Data
{
    /// <summary>
    /// What the arena's challenge screen shows: the level to reach, the milestone's card and time, and the booster.
    /// </summary>
    public class LevelRushRallyArenaChallengeViewData
    {
        public LevelRushRallyArenaChallengeViewData(string reachLevel, ILevelRushRallyArenaMilestoneView milestoneView, string milestoneTime,
            string boosterMultiplier, string boosterTime)
        {
            ReachLevel = reachLevel;
            MilestoneView = milestoneView;
            MilestoneTime = milestoneTime;
            BoosterMultiplier = boosterMultiplier;
            BoosterTime = boosterTime;
        }

        public string ReachLevel { get; }
        public ILevelRushRallyArenaMilestoneView MilestoneView { get; }
        public string MilestoneTime { get; }
        public string BoosterMultiplier { get; }
        public string BoosterTime { get; }
    }
}
