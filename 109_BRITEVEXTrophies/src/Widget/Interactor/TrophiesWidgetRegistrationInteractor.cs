/*
 * Loads the Trophies configuration for a machine and prepares the storages that the widget reads.
 * IsConfigAvailable runs the load command and continues only when configuration exists. It then
 * sets the machine icon model and turns the promo storage on or off from the loaded promo info.
 * For adventure rooms the icon comes from a fetched URL, and for other games from the game model.
 * Subscribe and Unsubscribe bracket an event-bus subscription that copies each bet update into the
 * machine-info storage as the current bet.
 */
namespace BRITEVEX.Trophies.Widget.Interactor
{
    using System;
    using System.Threading.Tasks;
    using System.Global;
    using System.Threading;

    using Common.Service;
    using Common.Command;
    using Common.Storage;
    using EventBusExtensions.BetInfo;

    using Games.API.Games;

    using EventBus;
    using EventBus.Extensions;
    using EventBusExtensions.Commands;
    using Common.Model;
    using Monosyne.Ext;

    public class TrophiesWidgetRegistrationInteractor : ITrophiesWidgetRegistrationInteractor
    {
        private readonly ILoadTrophiesMachineInfoCommand _trophyMachineInfoCommand;
        private readonly IGetTrophiesMachineIconUrl _getTrophiesMachineIconUrl;
        private readonly ITrophiesMachineInfoStorage _machineInfoStorage;
        private readonly IGamesProvider _gamesProvider;
        private readonly IEventBusService _eventBusService;
        private readonly GenericCommandProxy _commandProxy;
        private readonly ITrophiesPromoStorage _trophiesPromoStorage;
        private IDisposable _subscription;

        public TrophiesWidgetRegistrationInteractor(
            ILoadTrophiesMachineInfoCommand trophyMachineInfoCommand,
            IGetTrophiesMachineIconUrl getTrophiesMachineIconUrl,
            ITrophiesMachineInfoStorage machineInfoStorage,
            IGamesProvider gamesProvider,
            IEventBusService eventBusService,
            ITrophiesPromoStorage trophiesPromoStorage)
        {
            _trophyMachineInfoCommand = trophyMachineInfoCommand;
            _machineInfoStorage = machineInfoStorage;
            _gamesProvider = gamesProvider;
            _eventBusService = eventBusService;
            _getTrophiesMachineIconUrl = getTrophiesMachineIconUrl;
            _trophiesPromoStorage = trophiesPromoStorage;
        }

        public void Subscribe()
        {
            // The token is kept so that Unsubscribe can end this subscription.
            _subscription = _eventBusService.Subscribe<DefaultTotalBetDto>(
                "BRITEVEX.Machines:MachinesActivity", "BetInfoUpdated", BetInfoUpdated);
        }

        public void Unsubscribe()
        {
            _subscription.DisposeIfNotNull();
        }

        public async Task<bool> IsConfigAvailable(int machineId, CancellationToken stopToken)
        {
            // The load result is the return value. When it is false, no icon or promo is written
            // and false is returned.
            bool available = await _trophyMachineInfoCommand.Load(machineId, stopToken);

            if (available)
            {
                // The game model for this id decides where the icon comes from.
                var gameModel = _gamesProvider.GamesRepository.GetById(machineId);
                if (gameModel.IsAdventureRoom)
                {
                    var iconUrl = await _getTrophiesMachineIconUrl.Execute(machineId, stopToken);
                    // Checked after the icon fetch, so a cancelled request returns false before
                    // the icon model and promo state are written.
                    if (stopToken.IsCancellationRequested)
                    {
                        return false;
                    }

                    _machineInfoStorage.SetMachineIconModel(new TrophiesMachineIconModel(iconUrl));
                }
                else
                {
                    _machineInfoStorage.SetMachineIconModel(new TrophiesMachineIconModel(gameModel));
                }

                // An empty promo info deactivates the promo; otherwise the promo storage is
                // activated with that info. This way HasActivePromo follows the configuration of
                // each machine loaded.
                if (_machineInfoStorage.MachineInfo.PurplePromoInfo.IsEmpty)
                {
                    _trophiesPromoStorage.DeactivatePromo();
                }
                else
                {
                    _trophiesPromoStorage.ActivatePromo(_machineInfoStorage.MachineInfo.PurplePromoInfo);
                }
            }

            return available;
        }

        private void BetInfoUpdated(DefaultTotalBetDto betInfo)
        {
            // Stores the full total bet from the update. The widget compares this value with the
            // minimum bet to decide eligibility.
            _machineInfoStorage.SetCurrentBet(betInfo.GetFullTotalBet());
        }
    }
}
