/*
 * Plays character sounds through its view, choosing them by the ownership and type read from the
 * model at construction. Start methods play only for the player's own character, and the moving
 * sound is picked by type as a male or female variant. Stop methods call the view for every
 * character regardless of ownership, so a stop call does not depend on which start call, if any,
 * played a sound.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Character.View.Sounds;

namespace BRITEVEX.SocialLift.Character.Presenter
{
    public class CharacterSoundPresenter : PresenterBase<ICharacterSounds>
    {
        private readonly bool _isOwnCharacter;
        private readonly CharacterType _characterType;
        public CharacterSoundPresenter(PresenterParameters parameters, CharacterModel characterModel) : base(parameters)
        {
            _isOwnCharacter = characterModel.IsOwnCharacter;
            _characterType = characterModel.CharacterType;
        }

        public void PlayMovingSound()
        {
            if (!_isOwnCharacter)
            {
                return;
            }
            
            // Unknown and any type not listed fall to default and play no moving sound.
            switch (_characterType)
            {
                case CharacterType.LightMale:
                case CharacterType.AfricanMale:
                case CharacterType.AsianMale:
                    View.PlayMovingMaleSound();
                    break;
                case CharacterType.LightFemale:
                case CharacterType.AfricanFemale:
                case CharacterType.AsianFemale:
                    View.PlayMovingFemaleSound();
                    break;
                default:
                    break;
            }
        }
        
        public void StopMovingSound()
        {
            // Both variants are stopped, so the caller need not know which one was started.
            View.OffMovingSoundFemaleCharacter();
            View.OffMovingSoundMaleCharacter();
        }
        
        public void PlaySittingToMachineSound()
        {
            // Other players' characters sit down silently.
            if (!_isOwnCharacter)
            {
                return;
            }
            
            View.PlaySittingToMachineSound();
        }
        
        public void StopSittingToMachineSound()
        {
            View.StopSittingToMachineSound();
        }
        
        public void PlayGetOutOfMachineSound()
        {
            // Other players' characters get up silently.
            if (!_isOwnCharacter)
            {
                return;
            }
            View.PlayGetOutOfMachineSound();
        }
        
        public void StopGetOutOfMachineSound()
        {
            View.StopGetOutOfMachineSound();
        }
    }
}
