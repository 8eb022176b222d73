/*
 * Asynchronously checks whether the arena tutorial is available and marks it complete.
 */
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Arena.Interactor
{
    public interface IXHuntArenaTutorialInteractor
    {
        Task<bool> IsTutorialAvailable();

        Task CompleteTutorial();
    }
}
