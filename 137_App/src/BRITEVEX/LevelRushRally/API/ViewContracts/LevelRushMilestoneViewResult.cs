namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// A milestone's card and the reward it shows.
    /// </summary>
    public class LevelRushMilestoneViewResult<TView>
    {
        public LevelRushMilestoneViewResult(TView view, string reward)
        {
            View = view;
            Reward = reward;
        }

        public TView View { get; }

        public string Reward { get; }
    }
}
