/*
 * Writes the game interactor's coin and gem balances into the balance view as comma-separated
 * strings, then completes at once. The values are read only once, during initialization, and this
 * presenter does not refresh the view after that.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.TrophyMachine.Game.View;
using BRITEVEX.FeatureMachineCommon.Game.Interactor;
using BRITEVEX.Viper;

namespace BRITEVEX.TrophyMachine.Game.Presenter
{
    /// <summary>
    /// Connects slotomania game state to actual trophy machine version view.
    /// </summary>
    public class TrophyMachineBalancePresenter : PresenterBase
    {
        ITrophyMachineBalanceView _view;
        IGameInteractor _gameInteractor;

        public TrophyMachineBalancePresenter(ITrophyMachineBalanceView view, IGameInteractor gameInteractor)
        {
            _view = view;
            _gameInteractor = gameInteractor;
        }

        protected override Task OnInitialize()
        {
            _view.SetCoinsBalance(_gameInteractor.GetCoinsBalance().ToCommaSeparatedString());
            _view.SetGemsBalance(_gameInteractor.GetGemsBalance().ToCommaSeparatedString());
            Complete();

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }
    }
}
