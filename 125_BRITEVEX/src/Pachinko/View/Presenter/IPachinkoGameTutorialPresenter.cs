/*
 * Tutorial presenter that takes a game model and shows a tutorial step as an awaitable Task.
 */
using System.Threading.Tasks;
using BRITEVEX.Pachinko.Service.Model;

namespace BRITEVEX.Pachinko.View.Presenter
{
    public interface IPachinkoGameTutorialPresenter : IPachinkoGamePresenter
    {
        Task ShowTutorialStep();
        void SetGameData(PachinkoGameModel model);
    }
}
