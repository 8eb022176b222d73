/*
 * A single check of whether the tutorial is at its bye-bye step.
 */
namespace BRITEVEX.ClansMascot.Common.Interactor
{
    public interface IMascotTutorialInteractor
    {
        bool IsByeByeStep();
    }
}
