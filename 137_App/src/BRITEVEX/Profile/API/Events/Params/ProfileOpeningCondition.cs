namespace BRITEVEX.Profile.API.Events.Params
{
    /// <summary>The condition the profile editor is opened with.</summary>
    public class ProfileOpeningCondition : IProfileOpeningCondition
    {
        public ProfileOpeningCondition(OpeningCondition condition)
        {
            Condition = condition;
        }

        public OpeningCondition Condition { get; }
    }
}
