/*
 * Creates one plain pin view for each pin in the board config, in config order, and passes each
 * view with its config entry to the presenter. A cancelled token stops the loop before the newly
 * created view is added, and pins added earlier stay in place.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.View;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.View.Pins;
using BRITEVEX.Pachinko.View.Presenter;

namespace BRITEVEX.Pachinko.Command.Startup
{
    public class PachinkoAddPinsCommand
    {
        private readonly IUIFactory _uiFactory;
        
        public PachinkoAddPinsCommand(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public async Task Execute(PachinkoPinsPresenter pinsPresenter, PachinkoDataStorage dataStorage, CancellationToken stopToken)
        {
            Model.Config.PachinkoPinDto[] pins = dataStorage.BoardConfig.pins;
            foreach (Model.Config.PachinkoPinDto pinData in pins)
            {
                PachinkoGamePinView view = await _uiFactory.CreateAndInitializeAsync<PachinkoGamePinView>(stopToken);
                if (stopToken.IsCancellationRequested)
                {
                    return;
                }
                
                pinsPresenter.AddPin(view, pinData);
            }
        }
    }
}
