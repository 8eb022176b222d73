/*
 * Shows an average bet in the bottom panel's total bet field while free spins run, and a regular
 * total bet once they end. The average bet lives in one field written by three paths: a
 * chips-service state fetch after game init, the same fetch on free-spin recovery, and pushed
 * raw-data messages matched by a configured key. OnStart wires the handlers and OnStop unhooks the
 * state-machine and slot-state events, while the chips and event-bus subscriptions stay until
 * OnDispose. A bonus-game prize message sets the panel's total win.
 */
using BetCalculator = BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator;
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.BottomPanel
{
    using System;
    using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
    using BRITEVEX.Machines.Slots.Components.Autospins;
    using Monosyne;
    using System.Collections.Generic;
    using EventBus;
    using System.Threading.Tasks;
    using SF.Common.View;
    using Monosyne.Events;
    using Chips.Api.Service;
    using Chips.Api.Model;
    using BonusGame.Common;
    using BRITEVEX.Machines.Networking.Model;
    using SF.Common.Logging;
    using StaticAssetsLoadingSettings;
    using BRITEVEX.Machines;
    using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
    using global::BRITEVEX.Contracts.Property;
    using Monosyne.Ext;
    using BRITEVEX.TextResources;

    public class LucyCruiseBottomPanelComponent : FaceliftBottomPanelComponent
    {
        /// <summary>
        /// Set through AddConfiguration, which has to run before OnStart: the chips subscription
        /// reads the message type there, and message parsing reads the average bet key.
        /// </summary>
        private ISlotsComponents526Configuration _configuration;
        private readonly BetCalculator _betCalculator;
        private readonly IChipsService _chipsService;
        /// <summary>
        /// OnStart calls Subscribe on this, so a subscriber must be passed for this component
        /// despite the null default.
        /// </summary>
        private readonly IEventBusSubscriber _eventBusSubscriber;
        /// <summary>
        /// Starts at 0 and is overwritten by the latest fetch or message; ChangeToAverageBet
        /// applies whatever value it holds at that moment.
        /// </summary>
        private double _averageBet = 0;
        private List<IDisposable> _subscriptions = new List<IDisposable>();

        public LucyCruiseBottomPanelComponent(
            BetCalculator betCalculator,
            IChipsService chipsService,
            Game game,
            BetManager betManager,
            UIFactory uiFactory,
            IOverlayFactory loadingOverlayFactory,
            IPropertyProvider propertyProvider,
            MachinesEventAggregator machinesEventAggregator,
            IEventBusPublisher eventBusPublisher,
            AutospinFeature autospinFeature,
            ICompositeTotalBet compositeTotalBet,
            IInnerCircleAvailableSettings innerCircleAvailableSettings,
            IEventBusSubscriber eventBusSubscriber = null)
            : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings, eventBusSubscriber)
        {
            _betCalculator = betCalculator;
            _chipsService = chipsService;
            _eventBusSubscriber = eventBusSubscriber;
        }

        public void AddConfiguration(ISlotsComponents526Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Not awaited: the chips subscription joins _subscriptions when the call completes,
            // which can be after OnStart has returned.
            SubscribeAverageBetUpdate();

            GameEnvironment.GameStateMachine.InitToFreeSpinRecovery.Triggered += OnInitToFreeSpinRecoveryEvent;
            // Leaving the init state starts the first average bet fetch.
            GameEnvironment.GameStateMachine.InitGame.Exited += InitialAvgBetLoad;
            GameEnvironment.SlotState.StartGeneralFreeSpins += OnBeginFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnEndOfFreeSpins;

            _subscriptions.Add(_eventBusSubscriber.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", BonusGameFinishedWithPrize));
        }

        private void BonusGameFinishedWithPrize(object data)
        {
            // Payloads of any other type, and null, are ignored.
            if (!(data is BonusGameWinDataDto bonusGameWinDataDto))
            {
                return;
            }

            var totalWin = bonusGameWinDataDto.WinAmount;
            BottomPanel.SetTotalWin(totalWin);
        }

        protected override void OnStop()
        {
            base.OnStop();
            
            GameEnvironment.GameStateMachine.InitToFreeSpinRecovery.Triggered -= OnInitToFreeSpinRecoveryEvent;
            GameEnvironment.GameStateMachine.InitGame.Exited -= InitialAvgBetLoad;
            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnBeginFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnEndOfFreeSpins;
        }

        protected override void OnDispose()
        {
            // Clear after disposing leaves nothing for a repeated dispose to act on.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        private async Task SubscribeAverageBetUpdate()
        {
            _subscriptions.Add(await _chipsService.SubscribeForRawData(_configuration.AverageBetMessageType, OnAverageBetUpdated));
        }

        private void InitialAvgBetLoad()
        {
            UpdateAverageBetBasedOnChipsCall();
        }

        private async void OnInitToFreeSpinRecoveryEvent(Event obj)
        {
            var chipsDto = await _chipsService.GetState(this.GameId.ToString());
            _averageBet = chipsDto.AverageBet;
            // Runs after GetState finishes, so the average bet is the loaded value.
            OnBeginFreeSpins(this.CurrentResponse);
        }

        /// <summary>
        /// Fire-and-forget: the caller returns at once, and _averageBet changes when the chips
        /// state arrives.
        /// </summary>
        private async void UpdateAverageBetBasedOnChipsCall()
        {
            var chipsDto = await _chipsService.GetState(this.GameId.ToString());
            _averageBet = chipsDto.AverageBet;
        }

        private void OnBeginFreeSpins(SpinResponseEx obj)
        {
            ChangeToAverageBet();
        }

        private void OnEndOfFreeSpins(SpinResponseEx obj)
        {
            ChangeToTotalBet();
        }

        private void ChangeToAverageBet()
        {
            BetManager.SetTotalBet(this._averageBet);
            BottomPanel.SetTextIntoTotalBetLabel(AppResources.Facelift_Slot_Bottom_Panel_Average_Bet);
        }
        
        /// <summary>
        /// Snaps the bet back to a calculator bet after free spins. It takes the nearest bet at or
        /// above the current total and the nearest at or below it, then keeps the closer one, with
        /// ties going to the lower. Example: a current total of 150 with candidates 160 and 100
        /// gives distances 10 and 50, so 160 is chosen; with 200 and 100 both distances are 50, so
        /// 100 is chosen.
        /// </summary>
        private void ChangeToTotalBet()
        {
            var higherOrEqualTotalBetThanAverageBet = _betCalculator.GetHigherOrEqualTotalBetThen(BetManager.TotalBet);
            var lowerOrEqualTotalBetThanAverageBet = _betCalculator.GetLowerOrEqualTotalBetThen(BetManager.TotalBet);

            var resultTotalBet = higherOrEqualTotalBetThanAverageBet - BetManager.TotalBet >= BetManager.TotalBet - lowerOrEqualTotalBetThanAverageBet
                ? lowerOrEqualTotalBetThanAverageBet
                : higherOrEqualTotalBetThanAverageBet;
            
            BetManager.SetTotalBet(resultTotalBet);
            BottomPanel.SetTextIntoTotalBetLabel(AppResources.Facelift_Slot_Bottom_Panel_Total_Bet);
        }
        
        /// <summary>
        /// Callback for pushed messages; parsing is synchronous, so a completed task is returned.
        /// </summary>
        private Task OnAverageBetUpdated(ChipsRawDataDto chipsRawDataDto)
        {
            _averageBet = ConvertMessageToAverageBet(chipsRawDataDto);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Walks the averageBet array in the message data and converts the averageBet value of the
        /// first dictionary whose id text equals the configured key. A null message, missing data,
        /// no array or no match gives 0. A null id, a missing averageBet entry or a non-numeric
        /// value throws inside the try, is logged and also gives 0.
        /// </summary>
        private double ConvertMessageToAverageBet(ChipsRawDataDto chipsRawDataDto)
        {
            Log.Info(LogCategory.Feature, "Set AverageBet from message.");
            if (chipsRawDataDto != null && chipsRawDataDto.Data != null && chipsRawDataDto.Data.ContainsKey("averageBet"))
            {
                // as yields null for any value that is not an object array, which leaves the
                // result at 0.
                object[] totalBetDictionaryArray = chipsRawDataDto.Data["averageBet"] as object[];
                double averageBetValue = 0;
                try
                {
                    if (totalBetDictionaryArray != null)
                    {
                        for (var i = 0; i < totalBetDictionaryArray.Length; i++)
                        {
                            if (!(totalBetDictionaryArray[i] is Dictionary<string, object> avgBet))
                            {
                                continue;
                            }

                            if (avgBet.ContainsKey("id") && avgBet["id"].ToString() == _configuration.AverageBetKey)
                            {
                                averageBetValue = Convert.ToDouble(avgBet["averageBet"]);
                                break;
                            }
                        }
                    }

                    return averageBetValue;
                }
                catch (Exception ex)
                {
                    Log.Error(LogCategory.Feature, "Can not parse AverageBet from message.", ex);
                }
            }

            return 0;
        }

        private static readonly XLog.Logger Log = 
            XLog.LogManager.Default.GetLogger("LucyCruiseBottomPanelComponent");
    }
}
