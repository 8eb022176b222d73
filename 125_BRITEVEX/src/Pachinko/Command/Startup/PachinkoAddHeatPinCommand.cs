/*
 * Places pin views on the board at startup and pairs special pins with the server's reward pin
 * models. Board pins of type 2 or 3 become jackpot or SKU pins, and all other pins become plain
 * heat pins. Plain, SKU and jackpot views are created in that order. Each special pair is recorded
 * in the data storage before its view goes to the presenter. Returns false on a count mismatch or
 * on cancellation.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.View;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Model.Config;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View.Pins;
using BRITEVEX.Pachinko.View.Presenter;
using XLog;

namespace BRITEVEX.Pachinko.Command.Startup
{
    public class PachinkoAddHeatPinCommand
    {
        private readonly IUIFactory _uiFactory;

        /// <summary>
        /// These codes are matched against PachinkoPinDto.type from the board config, while game
        /// models use SpecialPinType instead.
        /// </summary>
        private const int JackpotType = 2;
        private const int SkuType = 3;

        public PachinkoAddHeatPinCommand(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }
        
        public async Task<bool> Execute(PachinkoPinsPresenter pinsPresenter, PachinkoRewardPinsPresenter rewardPinsPresenter, 
            PachinkoDataStorage dataStorage, CancellationToken stopToken)
        {
            PachinkoPinDto[] boardPins = dataStorage.BoardConfig.pins;

            PachinkoPinDto[] simplePinDtos = 
                boardPins.Where(p => p.type != SkuType && p.type != JackpotType).ToArray();

            // Pairing relies on both sorts: the i-th leftmost SKU pin takes the model with the
            // i-th lowest Id. Example: board pins at x 40 (id 11) and x 10 (id 12), with models of
            // Id 5 and 3, pair model 3 with pin 12 and model 5 with pin 11.
            PachinkoPinDto[] boardRewardPins = boardPins.Where(p => p.type == SkuType).OrderBy(p => p.x).ToArray();
            PachinkoPinDto[] boardJackpotPins = boardPins.Where(p => p.type == JackpotType).OrderBy(p => p.x).ToArray();

            var gameRewardPin = dataStorage.GameModel.RewardPins
                .Where(p => p.Type == SpecialPinType.Sku).OrderBy(p => p.Id).ToArray();
            var gameJackpotPin = dataStorage.GameModel.RewardPins
                .Where(p => p.Type == SpecialPinType.Jackpot).OrderBy(p => p.Id).ToArray();

            // The create methods index pinModels[i] for every board pin, so equal lengths keep
            // each index in range. When the counts differ, no views are created.
            if (boardRewardPins.Length != gameRewardPin.Length || boardJackpotPins.Length != gameJackpotPin.Length)
            {
                Log.Error($"Pachinko server config art mismatch. Art reward pins: {boardRewardPins.Length} jackpot pins: {boardJackpotPins.Length}, received from server\r\n" +
                                      $"                    {gameRewardPin.Length} reward pins and {gameJackpotPin.Length} jackpot pin");
                return false;
            }
            
            await CreateAndAddSimplePins(pinsPresenter, simplePinDtos, stopToken);
            // Checking between stages stops later stages from starting once the token fires. Views
            // that were already added stay with their presenters.
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            await CreateAndAddSkuPins(rewardPinsPresenter, boardRewardPins, gameRewardPin, dataStorage, stopToken);
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            await CreateAndAddJackpotPins(rewardPinsPresenter, boardJackpotPins, gameJackpotPin, dataStorage, stopToken);
            
            return !stopToken.IsCancellationRequested;
        }
        
        private async Task CreateAndAddSimplePins(PachinkoPinsPresenter presenter, PachinkoPinDto[] pins, CancellationToken stopToken)
        {
            foreach (PachinkoPinDto pin in pins)
            {
                IPinView view = await _uiFactory.CreateAndInitializeAsync<PachinkoGameHeatPinView>(stopToken);
                
                // A view created after cancellation is disposed instead of being added.
                // DisposeIfNotNull covers a null view on the same branch.
                if (stopToken.IsCancellationRequested || view == null)
                {
                    view.DisposeIfNotNull();
                    return;
                }

                presenter.AddPin(view, pin);
            }
        }

        private async Task CreateAndAddSkuPins(PachinkoRewardPinsPresenter presenter, PachinkoPinDto[] pins, 
            PachinkoRewardPinModel[] pinModels, PachinkoDataStorage dataStorage, CancellationToken stopToken)
        {
            for (int i = 0; i < pins.Length; i++)
            {
                PachinkoPinDto pin = pins[i];
                PachinkoRewardPinModel pinModel = pinModels[i];
                PachinkoGameSkuPin skuPin = await _uiFactory.CreateAndInitializeAsync<PachinkoGameSkuPin>(stopToken);
                if (stopToken.IsCancellationRequested || skuPin == null)
                {
                    skuPin.DisposeIfNotNull();
                    return;
                }
                // The storage records this model's Id together with the board pin id chosen for it
                // by the sorts in Execute.
                dataStorage.AddRewardPin(pinModel.Id, pin.id);
                presenter.AddSkuPin(skuPin, pin);
            }
        }

        private async Task CreateAndAddJackpotPins(PachinkoRewardPinsPresenter presenter, PachinkoPinDto[] pins, 
            PachinkoRewardPinModel[] pinModels, PachinkoDataStorage dataStorage, CancellationToken stopToken)
        {
            for (var i = 0; i < pins.Length; i++)
            {
                PachinkoPinDto pin = pins[i];
                PachinkoRewardPinModel pinModel = pinModels[i];
                PachinkoGameJackpotPin jackpotPin = await _uiFactory.CreateAndInitializeAsync<PachinkoGameJackpotPin>(stopToken);
                if (stopToken.IsCancellationRequested || jackpotPin == null)
                {
                    jackpotPin.DisposeIfNotNull();
                    return;
                }
                dataStorage.AddRewardPin(pinModel.Id, pin.id);
                presenter.AddJackpotPin(jackpotPin, pin);
            }
        }
        
        private static readonly Logger Log = LogManager.Default.GetLogger("PachinkoGetSimPathCommand");
    }
}
