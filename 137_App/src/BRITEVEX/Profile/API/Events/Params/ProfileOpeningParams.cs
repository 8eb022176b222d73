using SF.Common.UI;

namespace BRITEVEX.Profile.API.Events.Params
{
    /// <summary>"BRITEVEX.Profile"/"OpenProfile": where the profile editor is shown and under which condition.</summary>
    public class ProfileOpeningParams
    {
        public ProfileOpeningParams(IViewContext viewContext, IProfileOpeningCondition condition)
        {
            ViewContext = viewContext;
            Condition = condition;
        }

        public IViewContext ViewContext { get; }

        public IProfileOpeningCondition Condition { get; }
    }
}
