/*
 * Root presenter of the character presentation. On initialization it asks the interactor to save
 * the requested character and completes with the resulting model, so the presentation ends once
 * that single request returns. Disposal has nothing to release.
 */
using System.Threading.Tasks;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.Character.Interactor;
using BRITEVEX.Viper;

namespace BRITEVEX.Profile.Character.Presenter
{
    public class CharacterRootPresenter : PresenterBase<API.Model.CharacterModel>
    {
        private readonly CharacterParam _characterParam;
        private readonly ICharacterInteractor _characterInteractor;

        public CharacterRootPresenter(CharacterParam characterParam, ICharacterInteractor characterInteractor)
        {
            _characterParam = characterParam;
            _characterInteractor = characterInteractor;
        }

        protected override async Task OnInitialize()
        {
            Complete(await _characterInteractor.ChangeCharacter(_characterParam));
        }

        protected override void OnDispose()
        {
        }
    }
}
