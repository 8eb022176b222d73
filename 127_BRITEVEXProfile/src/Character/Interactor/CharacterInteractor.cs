/*
 * Changes the user's character by sending the parameter's CharacterId to the profile service. The
 * service returns CharacterModel.Empty when the save fails or the response lacks either id.
 */
using System.Threading.Tasks;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Profile.Common.Service;

namespace BRITEVEX.Profile.Character.Interactor
{
    public class CharacterInteractor : ICharacterInteractor
    {
        private readonly IProfileService _service;

        public CharacterInteractor(IProfileService service)
        {
            _service = service;
        }

        public Task<CharacterModel> ChangeCharacter(CharacterParam characterParam)
        {
            return _service.SaveCharacterId(characterParam.CharacterId);
        }
    }
}
