/*
 * Loads mega bonus and golden spin settings from the time bonuses remote API and turns each DTO
 * into a settings model. Both public getters funnel into GetSettings with their bonus type. The
 * remote call is wrapped in an execution strategy, and its exception handler logs the failure and
 * sends an analytics event.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using JetBrains.Annotations;
using SF.Common.Utils;
using BRITEVEX.Analytics.EventStreaming.Events;
using XLog;
using BRITEVEX.Analytics;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.MegaBonus.Api;
using BRITEVEX.MegaBonus.Api.Dto;
using BRITEVEX.MegaBonus.Api.Model;
using BRITEVEX.MegaBonus.Api.Service;
using BRITEVEX.TimeBonuses.RemoteApi.Contracts;

namespace BRITEVEX.MegaBonus.Service
{
    public class MegaBonusService : IMegaBonusService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MegaBonusService));

        private readonly ITimeBonusesRemoteApi _api;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IMegaBonusModelBuilder _modelBuilder;
        private readonly RenvatraAnalytics _renvatraAnalytics;


        public MegaBonusService(ITimeBonusesRemoteApi api, IExecutionStrategies executionStrategies, IMegaBonusModelBuilder modelBuilder, RenvatraAnalytics renvatraAnalytics)
        {
            _api = api;
            _executionStrategies = executionStrategies;
            _modelBuilder = modelBuilder;
            _renvatraAnalytics = renvatraAnalytics;
        }

        public Task<MegaBonusSettingsModel> GetMegaBonusSettings()
        {
            return GetSettings(BonusTypeId.MegaBonus);
        }

        public Task<MegaBonusSettingsModel> GetGoldenSpinSettings()
        {
            return GetSettings(BonusTypeId.GoldenSpin);
        }

        /// <summary>
        /// Awaits the wrapped call, then hands the bonus type and whatever DTO the strategy yields
        /// to the model builder.
        /// </summary>
        private async Task<MegaBonusSettingsModel> GetSettings(BonusTypeId bonusType)
        {
            var settingsDtoTask = ExecuteGetSettingsWithStrategy<MegaBonusSettingsDto>(bonusType);
            
            var settingsDto = await settingsDtoTask;
            return _modelBuilder.BuildMegaBonusSettingsModel(bonusType, settingsDto);
        }

        private Task<T> ExecuteGetSettingsWithStrategy<T>(BonusTypeId bonusTypeId) where T : class
        {
            // ReturnOnException receives the call, an error handler that captures the bonus type,
            // and null; failures are recorded in that handler.
            return Exec
                .AsyncBlock(() => _api.GetSettings<T>(bonusTypeId))
                .With(fn => _executionStrategies.ReturnOnException(fn, (System.Exception e) => { SendLogs(e, bonusTypeId); }, null))
                .Build();
        }

        /// <summary>
        /// One message goes to both the error log, with the exception, and the analytics event; for
        /// GoldenSpin it reads "Failed to get bonus settings for GoldenSpin".
        /// </summary>
        private void SendLogs(Exception e, BonusTypeId bonusTypeId)
        {
            var message = $"Failed to get bonus settings for {bonusTypeId}";
            Log.Error(message, e);

            _renvatraAnalytics.LogEvent(ES.BonusServiceRequestErrorEvent(message));
        }
    }
}
