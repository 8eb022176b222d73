using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Viper;

namespace BRITEVEX.Profile.Character.Bootstrap
{
    /// <summary>Builds the presentation that saves a chosen character.</summary>
    public interface ICharacterBuilder
    {
        PresentationRootWithResult<CharacterModel> Build(CharacterParam characterParam);
    }
}
