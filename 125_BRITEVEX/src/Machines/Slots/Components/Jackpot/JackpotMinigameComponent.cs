/*
 * Starts a jackpot minigame request whenever a spin response carries a jackpot token, and plays
 * that minigame when asked. Spin responses arrive through the machines event aggregator until the
 * component is disposed. Each token starts a create request, and its task is kept until
 * HandleEvent awaits it. CashLink jackpots show a win popup and record its amount, which
 * RunCashlinkJackpotFlow then dispatches and writes into the JackpotWin. Other kinds bubble a
 * StartJackpotEvent and wait for its result.
 */
using System;
using System.Threading.Tasks;
using Core.Events;
using BRITEVEX.EventBusExtensions;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Events;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Jackpot.API.Proxy;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;
using XLog;
using IEvent = Core.Controllers.Infra.Events.IEvent;

namespace BRITEVEX.Machines.Slots.Components.Jackpot {

    public class JackpotMinigameComponent : SlotComponentBase, IEventHandler {

        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly CreateJackpotMinigameProxy _createJackpotMinigameProxy;
        private readonly ShowCashLinkWinPopupProxy _showCashLinkWinPopupProxy;

        /// <summary>
        /// Pending create request. A newer token replaces it, a response without a token leaves it
        /// in place, and HandleEvent clears it after awaiting.
        /// </summary>
        private Task<Tuple<Task<JackpotCreateMinigameResponse>, JackpotKind>> _createGameTask;
        private double _cashLinkWinAnount;
        /// <summary>
        /// Set while a CashLink popup is open, so a second CashLink run started in the meantime is
        /// skipped.
        /// </summary>
        private bool _isCashLinkInProgress;

        private static readonly Logger Log = LogManager.Default.GetLogger("JackpotMinigameComponent");

        public JackpotMinigameComponent(MachinesEventAggregator machinesEventAggregator,
            CreateJackpotMinigameProxy createJackpotMinigameProxy, ShowCashLinkWinPopupProxy showCashLinkWinPopupProxy) {
            _machinesEventAggregator = machinesEventAggregator;
            _createJackpotMinigameProxy = createJackpotMinigameProxy;
            _showCashLinkWinPopupProxy = showCashLinkWinPopupProxy;
        }

        protected override void OnInitialize() {
            // The subscription ends when DisposeToken is cancelled, so OnDispose has nothing to
            // release.
            _machinesEventAggregator.SpinResponse.SubscribeWithCancellation(MakeRequestOnParamedEntered, DisposeToken);
        }

        protected override void OnDispose() {
        }

        private void MakeRequestOnParamedEntered(SpinResponseEx response) {
            if (response == null) {
                return;
            }
            var tokenId = response.Features.Jackpot.TokenId;
            if (tokenId != null) {
                _createGameTask = GetCreateMinigameTask(tokenId, GameId);
            }
        }

        private Task<Tuple<Task<JackpotCreateMinigameResponse>, JackpotKind>> GetCreateMinigameTask(string tokenId, int gameId) {
            var createMinigameParameters = new CreateJackpotMinigameCommandParameters(tokenId, gameId);
            return _createJackpotMinigameProxy.Execute("BRITEVEX.Jackpots", "CreateJackpotMinigame", createMinigameParameters);
        }

        /// <summary>
        /// Awaits the pending create request and runs the minigame if the request produced data. It
        /// then clears the task so the same minigame cannot run twice. With no pending task it
        /// completes at once.
        /// </summary>
        public async Task HandleEvent(SpinResponseEx current, SpinResponseEx previous) {
            if (_createGameTask != null) {
                var createMinigameData = await _createGameTask;
                if (createMinigameData != null) {
                    await RunMiniGame(createMinigameData);
                }
                _createGameTask = null;
            }
        }

        /// <summary>
        /// A ShowCashLinkPopupEvent with JackpotWinData starts the CashLink flow without awaiting
        /// it and returns false instead of passing the event to the base handler.
        /// </summary>
        protected override bool HandleEvent(IEvent e) {
            JackpotWinData jackpotWinData;
            if (e.TryGetSimpleEventData("ShowCashLinkPopupEvent", out jackpotWinData)) {
                RunCashlinkJackpotFlow(jackpotWinData.Value);
                return false;
            }
            return base.HandleEvent(e);
        }

        /// <summary>
        /// After the minigame finishes, dispatches the recorded amount and writes it into
        /// jackpotWin. With a total of 500 and a win of 200, WinAmount becomes 200 and
        /// TotalWinAmount becomes 700. If no popup ran, the amount is whatever the last popup left,
        /// and zero at first.
        /// </summary>
        protected async void RunCashlinkJackpotFlow(JackpotWin jackpotWin) {
            await HandleEvent(CurrentResponse, PreviousResponse);
            GameEnvironment.SlotEventDispatcher.Dispatch(new SimpleEventWithId("CashLinkRewardObtainedEvent", new DoubleEventData(_cashLinkWinAnount)));
            jackpotWin.WinAmount = _cashLinkWinAnount;
            jackpotWin.TotalWinAmount += _cashLinkWinAnount;
            jackpotWin.WaitAction.Skip = true;
        }

        private async Task RunMiniGame(Tuple<Task<JackpotCreateMinigameResponse>, JackpotKind> createMinigameData) {
            Log.Info("Run Jackpot minigame");
            if (createMinigameData.Item2 == JackpotKind.CashLink) {
                if (!_isCashLinkInProgress) {
                    _isCashLinkInProgress = true;
                    var myParameters = new ShowCashLinkWinPopupCommandParameters(createMinigameData.Item1);
                    // Execute yields a task whose Result is read only if it has already completed;
                    // otherwise the previous amount stays.
                    var taskCashLink = await _showCashLinkWinPopupProxy.Execute("BRITEVEX.Jackpots", "ShowCashLinkWinPopup", myParameters);

                    if (taskCashLink.IsCompleted) {
                        _cashLinkWinAnount = taskCashLink.Result;
                    }
                    _isCashLinkInProgress = false;
                }
            }
            else {
                // Non-CashLink kinds are handed up the component tree, and this method waits until
                // the event's result completes.
                var startJackpotEvent = new StartJackpotEvent(createMinigameData.Item1);
                DispatchBubblingEvent(startJackpotEvent);
                await startJackpotEvent.Result;
            }
        }
    }
}
