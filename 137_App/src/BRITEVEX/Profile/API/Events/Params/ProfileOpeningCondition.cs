/*
 * Carries one OpeningCondition, fixed at construction, as the IProfileOpeningCondition that
 * ProfileOpeningParams hold.
 */
namespace BRITEVEX.Profile.API.Events.Params
{
    public class ProfileOpeningCondition : IProfileOpeningCondition
    {
        public ProfileOpeningCondition(OpeningCondition condition)
        {
            Condition = condition;
        }

        public OpeningCondition Condition { get; }
    }
}
