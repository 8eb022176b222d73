/*
 * Runs each sic bo API call so that a thrown exception becomes a null result, or an empty list for
 * GetSicBoList, and turns each response into a model. It keeps the bonus state in two copies: the
 * shown one and a pending one that pushed multiplier messages update. SyncData makes the pending
 * copy the shown one. The constructor starts the message subscription, and Dispose ends it. The
 * state, the configuration and the last bonus info live on this one instance, so every caller of
 * the same service sees the same values.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.CasinoBonusBL.Dto;
using BRITEVEX.Messaging;
using BRITEVEX.SicBo.API;
using BRITEVEX.SicBo.Dto;
using BRITEVEX.SicBo.Model;

namespace BRITEVEX.SicBo.Service
{
    /// <summary>
    /// Fetches the sic bo state, configuration and play results from the API, and keeps the latest multiplier pushed by
    /// messaging in the shared model (as 125/CasinoBonusBL's service does for the roulette).
    /// </summary>
    public class SicBoService : ISicBoService
    {
        /// <summary>
        /// The message name the pushed multiplier arrives under; its payload is read as a
        /// MultiplierDto.
        /// </summary>
        private const string SicBoMultiplierMessage = "sicBo.collecting.update.multiplier";
        private readonly CompositeDisposable _subscriptions = new CompositeDisposable();
        private readonly ISicBoApi _sicBoApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IRenvatraMessagingService _messagingService;
        /// <summary>
        /// Shared by the state fetch, the message handler and SyncData: SicBo is the shown copy and
        /// NewSicBo the pending one.
        /// </summary>
        private readonly SicBoModel _model = new SicBoModel();
        private readonly SicBoConfigModel _modelConfig = new SicBoConfigModel();
        /// <summary>
        /// Null until GetSicBoBonus succeeds; a later failed call keeps the previous value.
        /// </summary>
        private SicBoBonusInfoModel _sicBoInfo;

        public SicBoService(ISicBoApi sicBoApi, IExecutionStrategies executionStrategies, IRenvatraMessagingService messagingService)
        {
            _sicBoApi = sicBoApi;
            _executionStrategies = executionStrategies;
            _messagingService = messagingService;
            // The returned task is not awaited, so the subscription joins _subscriptions once
            // Subscribe completes.
            SubscribeForMessages();
        }

        public void Dispose()
        {
            _subscriptions.Dispose();
        }

        public async Task<SicBoInfoModel> GetSicBoState(string gameId)
        {
            var response = await Exec
                .AsyncBlock(() => _sicBoApi.GetSicBoState(gameId))
                .With(func => _executionStrategies.ReturnOnException(func, default(SicBoDto)))
                .Build();
            // ReturnOnException gives null on any exception, so a failed call returns null and
            // leaves the model unchanged.
            if (response == null)
                return null;
            // Resets both copies to the fetched multiplier, which drops any multiplier that was
            // pushed but not yet synced. For example, with 2 shown and 3 pushed, a fetch of 4
            // leaves both copies at 4.
            _model.SetSicBoData(response);
            return _model.SicBo;
        }

        public async Task<SicBoConfigModel> GetSicBofFullConfig(string gameType = null)
        {
            var response = await Exec
                .AsyncBlock(() => _sicBoApi.GetSicBofFullConfig(gameType))
                .With(func => _executionStrategies.ReturnOnException(func, default(SicBoFullConfigDto)))
                .Build();
            if (response == null)
                return null;
            // A null rules array gives an empty rule list. The same config instance is returned
            // each time, so earlier holders see the new rules.
            _modelConfig.SetSicBoConfig(response.rules);
            return _modelConfig;
        }

        public Task<string[]> GetSicBoList(string featureId)
        {
            return Exec
                .AsyncBlock(() => _sicBoApi.GetSicBoList(featureId))
                .With(func => _executionStrategies.ReturnOnException(func, new string[0]))
                .Build();
        }

        public async Task<SicBoBonusInfoModel> GetSicBoBonus(string guid)
        {
            var response = await Exec
                .AsyncBlock(() => _sicBoApi.GetSicBoBonus(guid))
                .With(func => _executionStrategies.ReturnOnException(func, default(SicBoBonusInfoDto)))
                .Build();
            if (response == null)
                return null;
            _sicBoInfo = new SicBoBonusInfoModel();
            _sicBoInfo.SetSicBoInfo(response);
            return _sicBoInfo;
        }

        public async Task<SicBoResultModel> PlaySicBo(string guid, string[] data)
        {
            var response = await Exec
                .AsyncBlock(() => _sicBoApi.PlaySicBo(guid, data))
                .With(func => _executionStrategies.ReturnOnException(func, default(SicBoResultDto)))
                .Build();
            if (response == null)
                return null;
            // Each play gets its own result model, so earlier results are left as they were.
            var result = new SicBoResultModel();
            result.SetSicBoData(response);
            return result;
        }

        public SicBoInfoModel GetNewSicBo() => _model.NewSicBo;

        public SicBoInfoModel GetSicBo() => _model.SicBo;

        public SicBoBonusInfoModel GetSicBoBonusInfo() => _sicBoInfo;

        /// <summary>
        /// With 2 shown and 3 pushed, both copies read 3 afterwards, as separate objects.
        /// </summary>
        public void SyncData() => _model.SyncData();

        private async Task SubscribeForMessages()
        {
            _subscriptions.Add(await _messagingService.Messenger.Subscribe<MultiplierDto>(SicBoMultiplierMessage, OnNewMultiplier,
                replayMode: global::Messaging.MessageReplayMode.Last, filter: null));
        }

        private Task OnNewMultiplier(global::Messaging.Message<MultiplierDto> response)
        {
            // A message without a payload is ignored. Only the pending copy changes; the shown
            // copy waits for SyncData.
            if (response.Payload != null)
                _model.SetMultiplier(response.Payload.multiplier);
            return TaskUtils.CompletedTask;
        }
    }
}
