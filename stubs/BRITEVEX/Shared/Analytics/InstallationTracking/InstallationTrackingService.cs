// Stand-in for the framework's installation tracking (BRITEVEX.Shared.Analytics.InstallationTracking): posts the
// install's identifiers (device id, install guid, AppsFlyer id, the session's tracking values and what the platform
// adds) to the platform's track address on the game's server, once per service instance.
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.AppsFlyer;
using BRITEVEX.Contracts.Settings;
using SF.Common.Env;

namespace BRITEVEX.Shared.Analytics.InstallationTracking
{
    public abstract class InstallationTrackingService
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(InstallationTrackingService));

        private readonly IRequestConveyor _requestConveyor;
        private readonly SessionTrackingParameters _sessionTrackingParameters;
        private readonly IAppSettings _appSettings;
        private readonly IAppsFlyer _appsFlyer;
        private readonly IDeviceInfo _deviceInfo;
        private readonly Core.Network.INetworkStatusMonitor _networkStatusMonitor;
        private readonly object _lock = new object();
        private Task<bool> _tracking;

        protected InstallationTrackingService(
            IRequestConveyor requestConveyor,
            SessionTrackingParameters sessionTrackingParameters,
            IAppSettings appSettings,
            IAppsFlyer appsFlyer,
            IIdService idService,
            IDeviceInfo deviceInfo,
            Core.Network.INetworkStatusMonitor networkStatusMonitor,
            SlotomaniaAnalytics analytics)
        {
            _requestConveyor = requestConveyor;
            _sessionTrackingParameters = sessionTrackingParameters;
            _appSettings = appSettings;
            _appsFlyer = appsFlyer;
            _deviceInfo = deviceInfo;
            _networkStatusMonitor = networkStatusMonitor;
            IdService = idService;
        }

        protected IIdService IdService { get; }

        protected abstract RpcAddress ServiceAddress { get; }

        protected virtual Task EnrichRequest(InstallationTrackingRequest request) => Task.CompletedTask;

        /// <summary>
        /// Sends the install once: true when the server took it. Offline, or when the server refused, nothing is
        /// kept, so a later call tries again.
        /// </summary>
        public Task<bool> Track()
        {
            lock (_lock)
            {
                if (_tracking == null || (_tracking.IsCompleted && (_tracking.IsFaulted || !_tracking.Result)))
                    _tracking = TrackOnce();
                return _tracking;
            }
        }

        private async Task<bool> TrackOnce()
        {
            if (_networkStatusMonitor?.Status?.IsConnected == false)
            {
                Log.Info("Installation not tracked: offline");
                return false;
            }

            var request = new InstallationTrackingRequest();
            request.SetField("deviceId", _deviceInfo.DeviceUniqueIdentifier);
            request.SetField("guid", _appSettings.Guid);
            request.SetField("appsFlyerId", _appsFlyer.AppsFlyerId);
            foreach (var parameter in _sessionTrackingParameters.Parameters)
                request.SetField(parameter.Key, parameter.Value);
            await EnrichRequest(request);

            try
            {
                var response = await _requestConveyor.MakeRequestSafe<object>(ServiceAddress, () => request.Fields, new RequestExecutionParams(true, true));
                var tracked = response != null && response.IsSuccessful;
                Log.Info(tracked ? "Installation tracked" : $"Installation not tracked: error {response?.ErrorCode} {response?.ErrorDescription}");
                return tracked;
            }
            catch (System.Exception e) when (!(e is System.OperationCanceledException))
            {
                // No answer, or an error status: the server did not take it.
                Log.Warn("Installation not tracked: " + e.Message);
                return false;
            }
        }
    }

    /// <summary>The fields posted; a null value is left out.</summary>
    public class InstallationTrackingRequest
    {
        public Dictionary<string, string> Fields { get; } = new Dictionary<string, string>();

        public void SetField(string name, string value)
        {
            if (value != null)
                Fields[name] = value;
        }
    }
}
