/*
 * Reads intro tutorial progress, whether the intro part has passed and the current step, and
 * asynchronously posts that a step is done.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.Tutorial.Model;

namespace BRITEVEX.ClansMascot.Character.Tutorial.Interactor
{
    internal interface IMascotIntroTutorialInteractor
    {
        bool IsIntroPartPassed { get; }
        MascotIntroTutorialStep GetCurrentStepPosition();
        Task PostStepCompleted();
    }
}
