/*
 * Runs a one-time consent step when the controller starts. It logs a begin event and then checks
 * dynamic config; if consent is off, it finishes at once. Otherwise it asks the service for the
 * consent status and opens the GDPR widget when consent is required. Each return path in OnStart
 * ends in TrackAndComplete, which logs the end event and completes with no result.
 */
namespace BRITEVEX.GeneralDataProtectionRegulation.Controller
{
    using System.Threading.Tasks;
    using Core.Utils;
    using DynamicConfig;
    using Monosyne;
    using SF.Common.Controllers.Infra;
    using SF.Common.UI;
    using BRITEVEX.AutofacExtensions.Factories;
    using BRITEVEX.Analytics;
    using BRITEVEX.Analytics.EventStreaming.Events;
    using Events = BRITEVEX.Analytics.EventStreaming.Events;
    using BRITEVEX.GeneralDataProtectionRegulation.Service;
    using BRITEVEX.Segmentation.API;
    using BRITEVEX.Shared.TotalRewardsSocial;
    using XLog;

    public class DataProtectionRegulationController : ControllerWithResultBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("DataProtectionRegulationController");

        private readonly IDataProtectionRegulation _dataProtectionRegulationService;
        private readonly ICommandFactory _commandFactory;
        private readonly IDynamicConfig _dynamicConfig;
        private readonly IFeatureProvider _featureProvider;
        private readonly ISlotomaniaAnalytics _analytics;

        public DataProtectionRegulationController(
            IDataProtectionRegulation dataProtectionRegulationService,
            ICommandFactory commandFactory,
            IDynamicConfig dynamicConfig, 
            IFeatureProvider featureProvider,
            ISlotomaniaAnalytics analytics)
        {
            _dataProtectionRegulationService = dataProtectionRegulationService;
            _commandFactory = commandFactory;
            _dynamicConfig = dynamicConfig;
            _featureProvider = featureProvider;
            _analytics = analytics;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            _analytics.LogEventForce(Events.ES.Event("GDPR_POPUP_BEGIN"));

            // When the config flag is off, no server request is made and the step completes right
            // away.
            if (!IsConfigured())
            {
                Log.Info("Disabled by segment or by config.");
                TrackAndComplete();
                return;
            }
            
            // The service turns request failures into false, so a failed request acts like "no
            // consent needed".
            var consentStatus = await _dataProtectionRegulationService.GetConsentStatus();
            Log.Info($"Got user consent status {consentStatus}");

            // The controller can die while the request is pending. The check makes sure no widget
            // is opened for a dead controller, while the step still logs its end event and
            // completes.
            if (!IsControllerAlive)
            {
                Log.Info("Controller died before showing popup.");
                TrackAndComplete();
                return;
            }

            // Completion waits for the widget command's task, so the end event is logged only
            // after that task finishes.
            await HandleUserConsentStatus(consentStatus);
            TrackAndComplete();
        }

        private void TrackAndComplete()
        {
            _analytics.LogEventForce(Events.ES.Event("GDPR_POPUP_END"));
            Complete(Unit.Nothing);
        }

        private bool IsConfigured()
        {
            var requireConsentConfig = _dynamicConfig.Get<bool>("general_data_protection_regulation:consent_required");
            var requireConsentSegment = true;

            return requireConsentConfig && requireConsentSegment;
        }

        /// <summary>
        /// When consent is not required, a completed task is returned, so OnStart goes straight to
        /// completion.
        /// </summary>
        private Task HandleUserConsentStatus(bool consentStatus)
        {
            if (!consentStatus)
            {
                return TaskUtils.CompletedTask;
            }

            const string gdprWidget = "GDPR";
            return _commandFactory.Get<OpenGdprWidgetCommand>().Execute(this, null, gdprWidget);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
   }
}
