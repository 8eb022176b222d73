using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Viper;

namespace BRITEVEX.Profile.Bootstrap
{
    /// <summary>Builds the profile editor's presentation on the view context the opening params give.</summary>
    public interface IProfileBuilder
    {
        PresentationRootWithResult<ProfileOpeningResult> Build(ProfileOpeningParams openingParams);
    }
}
