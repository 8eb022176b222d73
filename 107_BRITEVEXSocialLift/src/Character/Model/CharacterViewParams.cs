/*
 * Groups a character type, a cancellation token, a view context and an overlay flag into one
 * object whose readonly fields are set once by the constructor and not changed afterwards.
 */
using System.Threading;
using SF.Common.UI;

namespace BRITEVEX.SocialLift.Character.Model
{
    public class CharacterViewParams
    {
        public readonly CharacterType CharacterType;
        public readonly CancellationToken Token;
        public readonly IViewContext ViewContext;
        public readonly bool WithOverlay;
        
        public CharacterViewParams(CharacterType characterType, CancellationToken token, IViewContext viewContext, bool withOverlay)
        {
            CharacterType = characterType;
            Token = token;
            ViewContext = viewContext;
            WithOverlay = withOverlay;
        }
    }
}
