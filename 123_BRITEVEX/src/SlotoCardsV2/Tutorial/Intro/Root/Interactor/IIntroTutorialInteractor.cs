/*
 * Checks and finishes the intro tutorial asynchronously, keyed by album id and iteration.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Root.Interactor
{
    internal interface IIntroTutorialInteractor
    {
        Task<bool> IsAvailable(int albumId, int iteration);

        Task FinishTutorial(int albumId, int iteration);
    }
}
