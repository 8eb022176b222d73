/*
 * Passes the character the selection screen should highlight first to the presenter, which
 * replaces Unknown with LightFemale.
 */
using BRITEVEX.SocialLift.Character.Model;

namespace BRITEVEX.SocialLift.CharacterSelection.Model
{
    public class SocialLiftCharacterSelectionModel
    {
        public readonly CharacterType CharacterType;
        
        public SocialLiftCharacterSelectionModel(CharacterType characterType)
        {
            CharacterType = characterType;
        }
    }
}
