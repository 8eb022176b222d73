/*
 * Clears the win line on the game view and completes immediately. GamePresenter adds it at the
 * start of each spin, before the new result is shown.
 */
using BRITEVEX.AceMachine.Game.View;
using BRITEVEX.Viper;
using System.Threading.Tasks;
using Core.Utils;

namespace BRITEVEX.AceMachine.Game.Presenter
{
  internal class WinLineResetPresenter : PresenterBase
  {
    private readonly IAceMachineGameView _gameView;

    public WinLineResetPresenter(IAceMachineGameView gameView)
    {
      _gameView = gameView;
    }

    protected override Task OnInitialize()
    {
      _gameView.ResetWinLineState();
      Complete();
      return TaskUtils.CompletedTask;
    }

    protected override void OnDispose()
    {
    }
  }
}
