/*
 * Reads the item tab tutorial's current step, and asynchronously posts that a step is done.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.Tutorial.Model;

namespace BRITEVEX.ClansMascot.Character.Tutorial.Interactor
{
    internal interface IMascotItemTabTutorialInteractor
    {
        MascotItemTabTutorialStep GetCurrentStepPosition();
        Task PostStepCompleted();
    }
}
