/*
 * Keeps jackpot stage data in sync between the chips service and the contributive bonus UI on the
 * event bus. That data is level, progress and next-stage reward. OnStart runs only when
 * TrillionaireFactoryComponent reports Initialized. It subscribes to bus requests and two chips
 * push channels, then fetches the initial values with retries and publishes them as
 * "UpdateJackpotStagesUI". Pushed messages update the shared JackpotStageDataModel. Showing
 * progress uses a WaitAction handshake: TryShowStageProgress holds the action and asks the UI to
 * update, and OnStageProgressViewUpdated releases it. OnStop swaps in a new subscription list, and
 * the awaiting start code checks that swap to learn it was stopped.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.ContributiveBonus.Api;
using BRITEVEX.SlotEventDispatcher.EventData;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using ReelsEngine.BaseGame;
using Newtonsoft.Json;
using XLog;
using Core.Utils;
using BRITEVEX.Machines.Slots.Components.TrillionaireFactory.JackpotStageDto;

namespace BRITEVEX.Machines.Slots.Components.TrillionaireFactory
{
    public class JackpotStageComponent : SlotComponentBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(JackpotStageComponent));
        /// <summary>
        /// At most 3 retries of the initial fetch, each after DelayBeforeReconnect milliseconds. In
        /// the worst case that is 4 requests and 30 seconds of waiting.
        /// </summary>
        private const int ConnectionRetryNumber = 3;
        private const int DelayBeforeReconnect = 10000;
        private readonly JackpotStageDataModel _jackpotStageData;
        private readonly IChipsService _chipsService;
        private readonly IEventBusService _eventBusService;
        private readonly IBalanceProvider _balanceProvider;
        private readonly TrillionaireFactoryComponent _trillionaireFactoryComponent;
        private List<IDisposable> _subscriptions;
        private WaitAction _waitAction;
        private const string TrillionierLevelKey = "level";
        private const string TrillionierProgressKey = "progress";
        private const string TrillionierNextStageRewardKey = "nextStageReward";
        
        /// <summary>
        /// The request uses the prefixed names, while the response is checked and read with the
        /// short keys in ChipsServiceResponseKeys.
        /// </summary>
        private static readonly string[] ChipsServiceRequestKeys = {"trillionierLevel", "trillionierProgress", "trillionierNextStageReward"};
        private static readonly string[] ChipsServiceResponseKeys = {TrillionierLevelKey, TrillionierProgressKey, TrillionierNextStageRewardKey};

        public JackpotStageComponent(IChipsService chipsService, IEventBusService eventBusService, TrillionaireFactoryComponent trillionaireFactoryComponent, IBalanceProvider balanceProvider)
        {
            _chipsService = chipsService;
            _eventBusService = eventBusService;
            _trillionaireFactoryComponent = trillionaireFactoryComponent;
            _balanceProvider = balanceProvider;
            _subscriptions = new List<IDisposable>();
            _jackpotStageData = new JackpotStageDataModel();
        }

        /// <summary>
        /// This is async void, so the caller cannot await it. The body may still be running after
        /// OnStop, which is why the subscription list identity is checked after each await.
        /// </summary>
        protected override async void OnStart()
        {
            if (_trillionaireFactoryComponent.ModuleInitializationStatus != InitializeType.Initialized) return;

            Log.Info("JackpotStageComponent is starting...");
            // Captures the current list instance; OnStop replaces the field with a new list, so a
            // mismatch after an await means the component was stopped meanwhile.
            var subscriptions = _subscriptions;
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.ContributiveBonus", "RequestJackpotStages", OnJackpotStagesRequested));
            _subscriptions.Add(_eventBusService.Subscribe<WaitActionAndData>("BRITEVEX.ContributiveBonus", "TryUpdateJackpotStagesProgress", TryShowStageProgress));
            _subscriptions.Add(_eventBusService.Subscribe<double>("BRITEVEX.ContributiveBonus", "JackpotStagesRewarded", OnStageReward));
            
            // If a stop happened while subscribing, the new chips subscription is disposed at once
            // and the rest of the start is abandoned.
            if (!AddIfStillStarted(subscriptions, await _chipsService.SubscribeForRawData("chips.collecting.update.trillionierStageData", OnJackpotStageDataReceived))) return;
            if (!AddIfStillStarted(subscriptions, await _chipsService.SubscribeForRawData("chips.collecting.update.trillionierStageWin", OnJackpotStageRewardDataReceived))) return;
            
            // No await lies between the last identity check and this line, so the field still
            // holds the list captured at the start.
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.ContributiveBonus", "ShowingJackpotStagesUpdated", OnStageProgressViewUpdated));

            var dto = await _chipsService.GetRawData(ChipsServiceRequestKeys);
            // Retries only while Data is null, waiting 10 seconds before each extra request.
            for (var i = 0; dto.Data == null && i < ConnectionRetryNumber; i++)
            {
                await Task.Delay(DelayBeforeReconnect);
                dto = await _chipsService.GetRawData(ChipsServiceRequestKeys);
            }
            if (ChipsResponseIsValid(dto))
            {
                var data = ConvertChipsResponse(dto);
                _jackpotStageData.SetJackpotStageData(data);
                PublishJackpotStage(_jackpotStageData);
            }
        }

        /// <summary>
        /// Disposes every subscription, including those added after awaits; subscriptions that
        /// complete after a stop are disposed immediately instead of being kept.
        /// </summary>
        protected override void OnStop()
        {
            // A fresh list is assigned instead of clearing the old one, so any start still
            // awaiting holds a stale reference and its late subscriptions are refused.
            _subscriptions.DisposeAll();
            _subscriptions = new List<IDisposable>();
        }

        /// <summary>
        /// Compares list references, not contents. On a match it keeps the subscription and returns
        /// true; otherwise it disposes it and returns false.
        /// </summary>
        private bool AddIfStillStarted(List<IDisposable> subscriptions, IDisposable subscription)
        {
            if (subscriptions == _subscriptions)
            {
                subscriptions.Add(subscription);
                return true;
            }

            subscription.Dispose();
            return false;
        }

        private void PublishJackpotStage(JackpotStageDataModel data)
        {
            _eventBusService.Publish("BRITEVEX.ContributiveBonus", "UpdateJackpotStagesUI", data);
        }

        /// <summary>
        /// Reads the three short keys without checking them, so it is called only after
        /// ChipsResponseIsValid has confirmed they exist.
        /// </summary>
        private JackpotStageData ConvertChipsResponse(ChipsRawDataDto dto)
        {
            var level = Convert.ToInt32(dto.Data[TrillionierLevelKey]);
            var progress = Convert.ToDouble(dto.Data[TrillionierProgressKey]);
            var nextStageReward = Convert.ToDouble(dto.Data[TrillionierNextStageRewardKey]);

            return new JackpotStageData(level, progress, nextStageReward);
        }

        /// <summary>
        /// Returns false and logs an error for a null response, null Data, or the first missing
        /// response key; all three keys must be present.
        /// </summary>
        private bool ChipsResponseIsValid(ChipsRawDataDto dto)
        {
            if (dto == null || dto.Data == null)
            {
                Log.Error("Chips response is null");
                return false;
            }

            foreach (var chipsServiceRequestKey in ChipsServiceResponseKeys)
            {
                if (!dto.Data.ContainsKey(chipsServiceRequestKey))
                {
                    Log.Error($"Chips response does not contain key {chipsServiceRequestKey}");
                    return false;
                }
            }
            
            return true;
        }

        private void OnJackpotStagesRequested()
        {
            PublishJackpotStage(_jackpotStageData);
        }
        
        /// <summary>
        /// Acts only when the model has current data and reports a change; otherwise the WaitAction
        /// is left as it was. Setting Skip to false holds the action until the UI reports back. A
        /// later call replaces the stored action.
        /// </summary>
        private void TryShowStageProgress(WaitActionAndData data)
        {
            if (_jackpotStageData.CurrentData != null && _jackpotStageData.IsStageModelChanged)
            {
                data.WaitAction.Skip = false;
                _waitAction = data.WaitAction;
                _eventBusService.PublishSimple("BRITEVEX.ContributiveBonus", "UpdateStagePointsFromSlot");
            }
        }
        
        /// <summary>
        /// Releases the held action and clears the field, so a repeated update notification does
        /// nothing.
        /// </summary>
        private void OnStageProgressViewUpdated()
        {
            if (_waitAction != null)
            {
                _waitAction.Skip = true;
                _waitAction = null;
            }
        }

        /// <summary>
        /// A level or progress of 0 is logged but still applied. The next-stage reward is carried
        /// over from the model's UpdatedData, because this message holds no reward.
        /// </summary>
        private Task OnJackpotStageDataReceived(ChipsRawDataDto dto)
        {
            var messageDto = new StageDataMessageDto(dto.Data);

            if (messageDto.Level == 0)
            {
                Log.Error("Chips message does not contain stage level, recived stage level = 0");
            }
            
            if (messageDto.Progress == 0)
            {
                Log.Warn("Chips message does not contain stage progress, recived stage level = 0.0");
            }
            
            _jackpotStageData.UpdateJackpotStageData(new JackpotStageData(messageDto.Level, messageDto.Progress, _jackpotStageData.UpdatedData.NextStageReward));
                                       
            return TaskUtils.CompletedTask;
        }
        
        /// <summary>
        /// The reward is stored before the data update. The update keeps level and progress from
        /// UpdatedData and takes only the next reward from the message; zero values are logged but
        /// still applied.
        /// </summary>
        private Task OnJackpotStageRewardDataReceived(ChipsRawDataDto dto)
        {
            var messageDto = new StageDataRewardMassageDto(dto.Data);
            
            if (messageDto.Reward == 0)
            {
                Log.Error("Chips message does not contain stage reward, recived stage reward = 0.0");
            }

            if (messageDto.NextReward == 0)
            {
                Log.Error("Chips message does not contain next stage reward,  recived next stage reward = 0.0");
            }

            _jackpotStageData.SetJackpotStageReward(messageDto.Reward);
            _jackpotStageData.UpdateJackpotStageData(new JackpotStageData(_jackpotStageData.UpdatedData.Level, _jackpotStageData.UpdatedData.Progress, messageDto.NextReward));
            
            return TaskUtils.CompletedTask;
        }
        
        /// <summary>
        /// Zero or negative rewards are ignored. For a reward of 50 with a real balance of 1000,
        /// the balance is set to 1050 silently, and the delta is then decreased by 50.
        /// </summary>
        private void OnStageReward(double reward)
        {
            if (reward > 0)
            {
                var balance = _balanceProvider.Balance;
                balance.SetRealBalanceSilent(balance.RealBalance + reward, reward);
                balance.DecreaseDelta(reward);
            }
        }
    }
}
