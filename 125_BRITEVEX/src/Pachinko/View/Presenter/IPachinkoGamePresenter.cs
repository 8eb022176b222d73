/*
 * Base contract, extended by the ball indication and tutorial presenters, that accepts a new
 * PachinkoGameModel.
 */
using BRITEVEX.Pachinko.Service.Model;

namespace BRITEVEX.Pachinko.View.Presenter
{
    public interface IPachinkoGamePresenter
    {
        void UpdateGameData(PachinkoGameModel gameModel);
    }
}
