namespace BRITEVEX.LevelRushRally.API.ViewContracts.Data
{
    /// <summary>
    /// What the completed challenge's popup shows: the milestone's card.
    /// </summary>
    public class LevelRushRallyChallengeSucceedViewData
    {
        public LevelRushRallyChallengeSucceedViewData(ILevelRushRallyArenaMilestoneView milestoneView)
        {
            MilestoneView = milestoneView;
        }

        public ILevelRushRallyArenaMilestoneView MilestoneView { get; }
    }
}
