/*
 * Adds game start data and a ball state refresh to the UpdateGameData method of
 * IPachinkoGamePresenter.
 */
using BRITEVEX.Pachinko.Service.Model;

namespace BRITEVEX.Pachinko.View.Presenter
{
    public interface IPachinkoBallIndicationPresenter : IPachinkoGamePresenter
    {
        void SetGameStartData(PachinkoGameModel gameModel);

        void UpdateBallsState();
    }
}
