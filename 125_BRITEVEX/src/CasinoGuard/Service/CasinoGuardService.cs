/*
 * Turns casino guard API responses into models for the rest of the feature, calling
 * ICasinoGuardApi for data and ICasinoGuardModelBuilder for construction. Every method checks its
 * cancellation token before and after the awaited call. The token is never passed to the API, so a
 * cancel cannot stop a request in flight, but it does stop the result from being built or
 * returned. The backend stores push notification settings as a disabled flag, and this class
 * exposes them inverted.
 */
using BRITEVEX.CasinoGuard.Dto.MessagePayload;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Model.Builder;
using BRITEVEX.CasinoGuard.Raid.Model;
using BRITEVEX.CasinoGuard.Service.Interface;
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.CasinoGuard.Dto.Service;

namespace BRITEVEX.CasinoGuard.Service
{
    public class CasinoGuardService : ICasinoGuardService
    {
        private readonly ICasinoGuardApi _api;
        private readonly ICasinoGuardModelBuilder _modelBuilder;

        public CasinoGuardService(ICasinoGuardApi api, ICasinoGuardModelBuilder modelBuilder)
        {
            _modelBuilder = modelBuilder;
            _api = api;
        }

        public async Task<CasinoGuardStartModel> GetStartChallengeModel(CasinoGuardChallengeStartPayload startPayload, CancellationToken stopToken)
        {
            stopToken.ThrowIfCancellationRequested();
            // The status DTO can be null through the API's null fallback; it reaches the builder
            // unchanged.
            var dto = await _api.GetStatus();
            stopToken.ThrowIfCancellationRequested();
            return _modelBuilder.BuildStartModel(startPayload, dto);
        }

        public async Task AcknowledgeRaid(string challengeId, int raidIndex, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            await _api.AcknowledgeRaid(challengeId, raidIndex);
            token.ThrowIfCancellationRequested();
        }

        public async Task<CasinoGuardChallengeModel> GetChallengeModel(CancellationToken stopToken)
        {
            stopToken.ThrowIfCancellationRequested();
            var dto = await _api.GetStatus();
            stopToken.ThrowIfCancellationRequested();
            return _modelBuilder.BuildStatusModel(dto);
        }

        public async Task<CasinoGuardRaidModel> GetTriggerRaidModel(CancellationToken stopToken)
        {
            stopToken.ThrowIfCancellationRequested();
            // As with status, the raid DTO may be null and is passed to BuildRaidModel without a
            // check.
            var dto = await _api.TriggerRaid();
            stopToken.ThrowIfCancellationRequested();
            return _modelBuilder.BuildRaidModel(dto);
        }

        public async Task<CasinoGuardUserSettingsModel> GetPushNotificationsSettings(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            var dto = await _api.GetSettings();
            token.ThrowIfCancellationRequested();
            // A null DTO gives a null model. Otherwise the flag is inverted, so
            // pushNotificationsDisabled false yields a model built with true.
            return dto == null ? null : new CasinoGuardUserSettingsModel(!dto.pushNotificationsDisabled);
        }

        public async Task SaveNotificationsEnabled(bool enabled, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            // An enabled value of true is sent as pushNotificationsDisabled false; the DTO carries
            // only this field.
            await _api.SaveSettings(new CasinoGuardUserSettingsDto()
            {
                pushNotificationsDisabled = !enabled
            });
            token.ThrowIfCancellationRequested();
        }
    }
}
