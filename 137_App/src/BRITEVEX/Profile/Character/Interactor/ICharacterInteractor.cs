/*
 * Declares one async step: saving the chosen character and returning the CharacterModel.
 */
using System.Threading.Tasks;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;

namespace BRITEVEX.Profile.Character.Interactor
{
    public interface ICharacterInteractor
    {
        Task<CharacterModel> ChangeCharacter(CharacterParam characterParam);
    }
}
