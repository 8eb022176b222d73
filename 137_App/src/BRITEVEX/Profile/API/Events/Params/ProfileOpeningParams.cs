using SF.Common.UI;

namespace BRITEVEX.Profile.API.Events.Params
{
    /// <summary>A request to open the profile editor ("BRITEVEX.Profile"/"OpenProfile") in a view context, on a condition.</summary>
    public class ProfileOpeningParams
    {
        public ProfileOpeningParams(IViewContext viewContext, IProfileOpeningCondition openingCondition)
        {
            ViewContext = viewContext;
            OpeningCondition = openingCondition;
        }

        public IViewContext ViewContext { get; }

        public IProfileOpeningCondition OpeningCondition { get; }
    }
}
