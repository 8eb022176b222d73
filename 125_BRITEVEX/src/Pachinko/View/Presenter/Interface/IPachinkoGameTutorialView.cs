/*
 * Tutorial view whose green, red and completed steps are Tasks to await. HidePickSocket is its
 * only synchronous call.
 */
using BRITEVEX.Presenters.Presenter;
using System.Threading.Tasks;

namespace BRITEVEX.Pachinko.View.Presenter.Interface
{
    public interface IPachinkoGameTutorialView : IPresenterView
    {
        Task ShowGreenBallTutorialSteps();
        void HidePickSocket();
        Task ShowRedBallTutorialSteps();
        Task ShowTutorialCompletedStep();
    }
}
