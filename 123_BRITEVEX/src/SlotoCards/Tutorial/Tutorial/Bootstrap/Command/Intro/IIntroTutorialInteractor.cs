/*
 * Internal; the availability check and the awaitable finish are both keyed by an int albumId.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCards.Tutorial.Tutorial.Bootstrap.Command.Intro
{
    interface IIntroTutorialInteractor
    {
        bool IsAvailable(int albumId);
        Task FinishTutorial(int albumId);
    }
}
