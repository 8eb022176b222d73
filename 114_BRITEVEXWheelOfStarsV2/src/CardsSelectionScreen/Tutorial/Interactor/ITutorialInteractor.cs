/*
 * Asynchronously checks for and completes the choose-for-me tutorial; each call returns a boolean.
 */
using System.Threading.Tasks;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Tutorial.Interactor
{
    internal interface ITutorialInteractor
    {
        Task<bool> HasChooseForMeTutorial();
        Task<bool> CompleteChooseForMeTutorial();
    }
}
