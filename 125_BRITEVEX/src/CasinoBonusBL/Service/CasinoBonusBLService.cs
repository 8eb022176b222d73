/*
 * Fetches casino bonus state, configuration, bonus lists and single-bonus details from the API and
 * turns the responses into models. It keeps the latest state, config and bonus info in fields,
 * which the synchronous getters return. Each API call goes through ReturnOnException with a
 * fallback value: an empty state model, an empty config, an empty array, or null for the
 * single-bonus and play calls, and a null response is passed back as null. The constructor also
 * starts a subscription to multiplier messages, and its handler pushes each multiplier into the
 * state model. Dispose marks the service disposed and releases every subscription held so far.
 */
using Core.Utils;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.CasinoBonusBL.API;
using BRITEVEX.CasinoBonusBL.API.Model;
using BRITEVEX.CasinoBonusBL.Dto;
using BRITEVEX.CasinoBonusBL.Model.API;
using BRITEVEX.Messaging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.CasinoBonusBL.Service
{
    public class CasinoBonusBLService : ICasinoBonusBLService, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("CasinoBonusBLService");
        private static int amountStub = 10000;
        private const string CasinoBonusMultiplierMessage = "sicBo.collecting.update.multiplier";
        private readonly List<IDisposable> _subscriptions; 
        private readonly ICasinoBonusBLApi _casinoBonusApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IRenvatraMessagingService _messagingService;
        /// <summary>
        /// _model holds both the current and the new bonus state, while _casinoBonusInfo stays null
        /// until GetCasinoBonus gets a non-null response.
        /// </summary>
        private CasinoBonusBLModel _model;
        private CasinoBonusBLConfigModel _modelConfig;
        private CasinoBonusBLBonusInfoModel _casinoBonusInfo;
        private bool _disposed;

        public CasinoBonusBLService(ICasinoBonusBLApi casinoBonusApi, IExecutionStrategies executionStrategies, IRenvatraMessagingService messagingService)
        {
            _casinoBonusApi = casinoBonusApi;
            _executionStrategies = executionStrategies;
            _messagingService = messagingService;
            _model = new CasinoBonusBLModel();
            _modelConfig = new CasinoBonusBLConfigModel();
            _subscriptions = new List<IDisposable>();
            // This call is not awaited, so the subscription finishes later and Dispose may run
            // first, which SubscribeForMessages checks for.
            SubscribeForMessages();
        }

        public void Dispose()
        {
            // The flag is set before disposing, so a subscription that completes afterwards is
            // dropped instead of being added to the cleared list.
            _disposed = true;
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        public async Task<CasinoBonusBLInfoModel> GetCasinoBonusState(string gameId)
        {
            var response = await Exec
                .AsyncBlock(() => _casinoBonusApi.GetCasinoBonusState(gameId))
                .With(func => _executionStrategies.ReturnOnException(func, new CasinoBonusBLDtoModel { chipsScale = new ChipsScaleDtoModel() }))
                .Build();
            // The shared model is updated before its CasinoBonus is returned, so GetCasinoBonus()
            // sees this result until the next call.
            _model.SetCasinoBonusData(response);
            return _model.CasinoBonus;
        }

        public async Task<CasinoBonusBLConfigModel> GetCasinoBonusFullConfig(string gameType = null)
        {
            var response = await Exec
                .AsyncBlock(() => _casinoBonusApi.GetCasinoBonusFullConfig(gameType))
                .With(func => _executionStrategies.ReturnOnException(func, new CasinoBonusBLFullConfigDtoModel()))
                .Build();
            // Only the rules are applied, always to the same config instance, so references
            // returned earlier also see the update.
            _modelConfig.SetCasinoBonusConfig(response.rules);
            return _modelConfig;
        }

        public async Task<string[]> GetCasinoBonusList(string featureId)
        {
            return await Exec
                .AsyncBlock(() => _casinoBonusApi.GetCasinoBonusList(featureId))
                .With(func => _executionStrategies.ReturnOnException(func, new string[0]))
                .Build();
        }

        public async Task<CasinoBonusBLBonusInfoModel> GetCasinoBonus(string guid)
        {
            var response = await Exec
                .AsyncBlock(() => _casinoBonusApi.GetCasinoBonus(guid))
                .With(func => _executionStrategies.ReturnOnException(func, default(CasinoBonusBLBonusInfoDtoModel)))
                .Build();
            // A null response leaves the previously stored bonus info untouched, so
            // GetCasinoBonusInfo still returns the last successful one.
            if(response == null)
            {
                return null;
            }
            _casinoBonusInfo = new CasinoBonusBLBonusInfoModel();
            _casinoBonusInfo.SetCasinoBonusInfo(response);
            return _casinoBonusInfo;
        }

        public async Task<CasinoBonusBLResultModel> PlayCasinoBonus(string guid, string[] data)
        {
            var response = await Exec
                .AsyncBlock(() => _casinoBonusApi.PlayCasinoBonus(guid, data))
                .With(func => _executionStrategies.ReturnOnException(func, default(CasinoBonusBLResultDtoModel)))
                .Build();
            if (response == null)
            {
                return null;
            }
            // Play results are built fresh each time and are not kept in any field.
            var result = new CasinoBonusBLResultModel();
            result.SetCasinoBonusData(response);
            return result;
        }

        public void SyncData()
        {
            _model.SyncData();
        }

        public CasinoBonusBLBonusInfoModel GetCasinoBonusInfo()
        {
            return _casinoBonusInfo;
        }

        public CasinoBonusBLInfoModel GetCasinoBonus()
        {
            return _model.CasinoBonus;
        }

        public CasinoBonusBLInfoModel GetNewCasinoBonus()
        {
            return _model.NewCasinoBonus;
        }

        private async Task SubscribeForMessages()
        {
            try
            {
                var subscription = await _messagingService.Messenger.Subscribe<MultiplierDto>(
                                                        CasinoBonusMultiplierMessage,
                                                        OnNewMultiplierDto,
                                                        replayMode: global::Messaging.MessageReplayMode.Last,
                                                        filter: null);
                // If Dispose ran while the subscribe call was pending, the new subscription is
                // disposed at once so the handler is not left attached.
                if (_disposed)
                {
                    subscription.Dispose();
                    return;
                }
                _subscriptions.Add(subscription);
            }
            catch (Exception e)
            {
                // A failure is only logged, and the service keeps working without multiplier
                // updates.
                Log.Error("Multiplier subscription failed: " + e.Message);
            }
        }

        private Task OnNewMultiplierDto(global::Messaging.Message<MultiplierDto> response)
        {
            MultiplierDto dto = response.Payload;
            // A message with no payload is ignored, so the current multiplier stays as it is.
            if (dto != null)
            {
                _model.SetMultiplier(dto.multiplier);
            }

            // The handler does its work synchronously, so it returns an already completed task.
            return TaskUtils.CompletedTask;
        }
    }
}
