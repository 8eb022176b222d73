/*
 * Creates a character view asynchronously from CharacterViewParams, returning the concrete
 * CharacterView type rather than ICharacterView.
 */
using System.Threading.Tasks;
using BRITEVEX.SocialLift.Character.Model;

namespace BRITEVEX.SocialLift.Character.View.Factory
{
    public interface ICharacterViewFactory
    {
        Task<CharacterView> Create(CharacterViewParams param);
    }
}
