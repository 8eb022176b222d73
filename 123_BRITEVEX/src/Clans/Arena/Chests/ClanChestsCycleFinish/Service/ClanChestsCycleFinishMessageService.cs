/*
 * Gathers chest-cycle reward notices from two sources, a messaging subscription and an on-demand
 * server fetch, turns each into a model through the bundle service, and queues the models in a
 * cache for the gameplay thread to take. Both paths record each reward id in one shared list
 * first, so a reward seen through either path is dropped when it arrives again through the other.
 * Each model added to the cache raises ReceivedNewMessage, and GetAndClearMessageCache hands the
 * queued models out once. CollectChestsCycleRewards reports a reward as collected and turns every
 * unsuccessful reply into an exception.
 */
using Messaging;
using BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Dto;
using SF.Common.Utils;
using ApiCommunication.Network;
using Core;
using Core.Utils;
using ApiCommunication.Exceptions;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Api;
using BRITEVEX.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext.Utils;
using Monosyne.Src.Utils;
using Monosyne.Utils;
using XLog;
using System.Threading.Tasks;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Service
{
    public class ClanChestsCycleFinishMessageService : IClanChestsCycleFinishMessageService, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanChestsCycleFinishMessageService));

        /// <summary>
        /// Initialised with an empty delegate so it can be raised without a null check when nobody
        /// listens.
        /// </summary>
        public event Action ReceivedNewMessage = delegate { };

        private const string CycleFinishNotificationMessageType = @"clan.chests.reward";

        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly IClanChestsCycleFinishApi _clanChestsCycleFinishApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IChestCycleFinishMessageBundleService _bundleService;

        private IDisposable _subscriptionToken;
        private bool _disposed;

        /// <summary>
        /// Models waiting to be taken by GetAndClearMessageCache, kept unique by reward id.
        /// </summary>
        private readonly List<ClanChestsCycleFinishModel> _messagingEventsCache = new List<ClanChestsCycleFinishModel>();
        /// <summary>
        /// Every reward id that has passed through HandleNewMessage or RefreshMessageCache. It is
        /// never cleared, so each reward id is handled at most once per service instance.
        /// </summary>
        private readonly List<string> _processedRewardIds = new List<string>();

        public ClanChestsCycleFinishMessageService(ISlotomaniaMessagingService messagingService,
            IClanChestsCycleFinishApi clanChestsCycleFinishApi, IExecutionStrategies executionStrategies,
            IChestCycleFinishMessageBundleService bundleService)
        {
            _messagingService = messagingService;
            _clanChestsCycleFinishApi = clanChestsCycleFinishApi;
            _executionStrategies = executionStrategies;
            _bundleService = bundleService;
            // Not awaited: messages arriving before the subscription completes are not handled,
            // and Dispose before then releases the token once it arrives.
            Subscribe();
        }

        private async Task Subscribe()
        {
            Log.Info($"Subscribing message = {CycleFinishNotificationMessageType}");
            _subscriptionToken = await _messagingService.Messenger
                .Subscribe<ClanChestsCycleFinishDto>(CycleFinishNotificationMessageType,
                    HandleNewMessage);
            if (_disposed) _subscriptionToken?.Dispose();
            Log.Info("Message subscribed");
        }

        private async Task HandleNewMessage(Message<ClanChestsCycleFinishDto> info)
        {
            Log.Info($"Start processing message = {info.MessageId}");
            var rewardId = info.Payload.rewardId;
            // A message whose reward id was already handled is logged and dropped, including one
            // first fetched by RefreshMessageCache.
            if (_processedRewardIds.Contains(rewardId))
            {
                Log.Error($"FinishCycleMessage with reward = {rewardId} already processed. Skipping message");
                return;
            }

            Log.Info($"Message received = {info.MessageId}");
            
            // The id is recorded before the model is built, so a reward whose model comes back
            // Empty stays recorded and is skipped when it arrives again.
            _processedRewardIds.Add(rewardId);
            Log.Info("HandleNewMessage Getting bundles");
            var model = await _bundleService.GetCycleFinishModel(info.Payload);
            Log.Info("HandleNewMessage Bundles have got");
            
            if (model == ClanChestsCycleFinishModel.Empty)
            {
                Log.Error($"ClanChestsCycleFinishModel is Empty. Skipping message");
                return;
            }

            AddMessageToCache(model);
        }

        public void AddMessageToCache(ClanChestsCycleFinishModel model)
        {
            if (model == ClanChestsCycleFinishModel.Empty) return;

            // The cache list has no lock; writes here and the read-and-clear in
            // GetAndClearMessageCache both sit behind this gameplay-thread check.
            Guard.EnsureThread(Guard.ThreadType.Gameplay);

            // A duplicate reward id is not added, but the event below still fires, so listeners
            // are notified even when the cache did not change.
            if (_messagingEventsCache.Any(m => m.RewardId == model.RewardId))
            {
                Log.Warn($"Messaging cache already has this reward id = {model.RewardId}");
            }
            else
            {
                _messagingEventsCache.Add(model);
            }
            
            Log.Info("ReceivedNewMessage event action");
            ReceivedNewMessage();
        }

        public async Task RefreshMessageCache()
        {
            Log.Info("Getting cycle reward");
            // The empty array given to the execution strategy is the result used when it handles a
            // recoverable exception; with it, the loop below does nothing and the cache is
            // untouched.
            var chestsCycleRewardDtos = await Exec.AsyncBlock(() => _clanChestsCycleFinishApi.GetChestsCycleRewards())
                .With(func => _executionStrategies.ReturnOnRecoverableException(func,
                    Array.Empty<ClanChestsCycleFinishDto>())).Build();
            Log.Info("Cycle reward have got");

            var models = new List<ClanChestsCycleFinishModel>();

            // Rewards are built one at a time, each awaiting its bundle lookup, and only non-Empty
            // models are kept. They go into the cache after the loop, so ReceivedNewMessage fires
            // once per model, and only after every lookup has finished.
            foreach (var dto in chestsCycleRewardDtos)
            {
                if (_processedRewardIds.Contains(dto.rewardId))
                {
                    Log.Error($"FinishCycleMessage with reward = {dto.rewardId} already processed. Skipping message");
                    continue;
                }
                
                _processedRewardIds.Add(dto.rewardId);
                
                Log.Info($"RefreshMessageCache getting bundles = dto.rewardId = {dto.rewardId}");
                var model = await _bundleService.GetCycleFinishModel(dto);
                Log.Info($"RefreshMessageCache bundles have got = dto.rewardId = {dto.rewardId}");
                
                if (model != ClanChestsCycleFinishModel.Empty)
                {
                    Log.Info($"Adding message cache rewarding to = dto.rewardId = {dto.rewardId}");
                    
                    models.Add(model);
                }
            }
            
            Log.Info("Adding to cache");
            models.Each(AddMessageToCache);
        }

        public ClanChestsCycleFinishModel[] GetAndClearMessageCache()
        {
            var result = _messagingEventsCache.ToArray();
            Guard.EnsureThread(Guard.ThreadType.Gameplay);
            _messagingEventsCache.Clear();
            return result;
        }

        /// <summary>
        /// A null reply raises NoResponseException. The ChestCollectFailed code is checked first so
        /// that it raises BadResponseException. Any other unsuccessful reply or nonzero error code
        /// raises NoResponseException. The method completes normally only for a successful reply
        /// with error code 0.
        /// </summary>
        public async Task CollectChestsCycleRewards(string rewardId)
        {
            UniformResponse<object> response =
                await _clanChestsCycleFinishApi.CollectChestsCycleRewards(rewardId);

            if (response == null)
            {
                Log.Error("CollectChestsCycleRewards response is null");
                throw new NoResponseException("CollectChestsCycleRewards response error, response is null");
            }
            if(response.ErrorCode == (long)ChestCycleFinishCollectError.ChestCollectFailed)
            { 
                Log.Error($"CollectChestsCycleRewards response error, ChestCollectFailed = {(long)ChestCycleFinishCollectError.ChestCollectFailed}");
                throw new BadResponseException($"CollectChestsCycleRewards response error, response.ErrorCode  = {(long)ChestCycleFinishCollectError.ChestCollectFailed}");
            }
            if (!response.IsSuccessful || response.ErrorCode != 0)
            {
                Log.Error($"CollectChestsCycleRewards response error, response.ErrorCode = {response.ErrorCode}");
                throw new NoResponseException($"CollectChestsCycleRewards response error = {response.ErrorCode}");
            }
        }

        public void Dispose()
        {
            _disposed = true;
            _subscriptionToken?.Dispose();
        }
    }
}
