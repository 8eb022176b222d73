/*
 * Gets the consent status as a plain bool. It calls the API inside an execution block whose
 * strategy catches AppException. On that failure it logs an error, records a GDPR_POPUP_ERROR
 * analytics event and falls back to a null result, which then becomes false. So a failed request
 * means no consent is needed, and the caller shows no popup.
 */
namespace BRITEVEX.GeneralDataProtectionRegulation.Service
{
    using System.Threading.Tasks;
    using Core;
    using Core.Utils;
    using SF.Common.Logging;
    using SF.Common.Utils;
    using BRITEVEX.Analytics;
    using BRITEVEX.Analytics.EventStreaming.Events;
    using Events = BRITEVEX.Analytics.EventStreaming.Events;
    using BRITEVEX.GeneralDataProtectionRegulation.Api;
    using BRITEVEX.GeneralDataProtectionRegulation.Dto;
    using BRITEVEX.Shared.Common;
    using XLog;

    public class DataProtectionRegulationService : IDataProtectionRegulation
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("DataProtectionRegulationService");

        private readonly IDataProtectionRegulationApi _dataProtectionRegulationApi;
        private readonly ExecutionStrategies _executionStrategies;
        private readonly ISlotomaniaAnalytics _analytics;

        public DataProtectionRegulationService(IDataProtectionRegulationApi dataProtectionRegulationApi,
            ExecutionStrategies executionStrategies,
            ISlotomaniaAnalytics analytics)
        {
            _dataProtectionRegulationApi = dataProtectionRegulationApi;
            _executionStrategies = executionStrategies;
            _analytics = analytics;
        }

        public async Task<bool> GetConsentStatus()
        {
            // The fallback value given to IgnoreException is default(ConsentStatusDto), which is
            // null, so the null check below is what turns an ignored failure into false.
            var consentStatus =
                await Exec.AsyncBlock(() => _dataProtectionRegulationApi.GetUserConsentStatus())
                .With(func => _executionStrategies.IgnoreException<AppException, ConsentStatusDto>(func, default(ConsentStatusDto), ex =>
                {
                    Log.Error(LogCategory.Api | LogCategory.Feature, "Can not get consent_required data", ex);
                    _analytics.LogEventForce(Events.ES.Event("GDPR_POPUP_ERROR"));
                    return true;
                }))
                .Build();

            // True only when the server returned a status object whose consentRequired flag is
            // set.
            return consentStatus != null && consentStatus.consentRequired;
        }
    }
}
