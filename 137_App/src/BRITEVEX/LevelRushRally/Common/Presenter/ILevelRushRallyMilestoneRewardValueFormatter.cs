namespace BRITEVEX.LevelRushRally.Common.Presenter
{
    /// <summary>
    /// The text of a milestone's reward value (125's LevelRushRallyMilestoneRewardValueFormatter).
    /// </summary>
    public interface ILevelRushRallyMilestoneRewardValueFormatter
    {
        string Format(double value);
    }
}
