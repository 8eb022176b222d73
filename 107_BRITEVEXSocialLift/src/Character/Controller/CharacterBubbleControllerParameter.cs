/*
 * Bundles the five dependencies of CharacterBubbleController into one constructor argument,
 * copying each, without checks, into a public readonly field.
 */
using BRITEVEX.SocialLift.Character.Repository;
using BRITEVEX.SocialLift.Service;

namespace BRITEVEX.SocialLift.Character.Controller
{
    public class CharacterBubbleControllerParameter
    {
        public readonly ISocialLiftInactiveStateService InactiveStateService;
        public readonly ICharacterPresenterReadOnlyRepository CharacterRepository;
        public readonly ISocialLiftEmojiService EmojiService;
        public readonly ISocialLiftOnFireService OnFireService;
        public readonly ISocialLiftBigMegaWinService BigMegaWinService;

        /// <summary>
        /// Arguments are assigned to fields by name, so the differing order of parameters and
        /// assignments has no effect.
        /// </summary>
        public CharacterBubbleControllerParameter(ISocialLiftInactiveStateService inactiveStateService, 
            ICharacterPresenterReadOnlyRepository characterRepository, 
            ISocialLiftEmojiService emojiService, 
            ISocialLiftOnFireService onFireService, 
            ISocialLiftBigMegaWinService bigMegaWinService)
        {
            CharacterRepository = characterRepository;
            EmojiService = emojiService;
            OnFireService = onFireService;
            BigMegaWinService = bigMegaWinService;
            InactiveStateService = inactiveStateService;
        }
    }
}
