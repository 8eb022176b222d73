/*
 * Sends installation tracking for Android to the "public/v2/track/android" path of the
 * installation-tracking service. The shared base class does the sending. This override only adds
 * device identifiers to each request. Before building the request, it waits for the ID service to
 * fill a mobile user info object. Then it copies three fields into the request: the Android ID,
 * the IMEI and the serial number.
 */
using ApiCommunication.Network;
using SF.Common.Dal.Communicators;
using SF.Common.Env;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.AppsFlyer;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Shared.Analytics;
using BRITEVEX.Shared.Analytics.InstallationTracking;
using System.Threading.Tasks;

namespace BRITEVEX.XA.Common.Analytics.InstallationTracking
{
    public class AndroidInstallationTrackingService : InstallationTrackingService
    {
        protected override RpcAddress ServiceAddress { get; } = new RpcAddress(
                                        ServerCommunicator.InstallationTrackingService,
                                        "public/v2/track/android");

        public AndroidInstallationTrackingService(
            ApiCommunication.API.Infra.Conveyor.IRequestConveyor requestConveyor,
            SessionTrackingParameters sessionTrackingParameters,
            IAppSettings appSettings,
            IAppsFlyer appsFlyer,
            IIdService idService,
            IDeviceInfo deviceInfo,
            Core.Network.INetworkStatusMonitor networkStatusMonitor,
            SlotomaniaAnalytics analytics)
            : base(requestConveyor, sessionTrackingParameters, appSettings, appsFlyer, idService, deviceInfo, networkStatusMonitor, analytics)
        {
        }

        protected override async Task EnrichRequest(InstallationTrackingRequest request)
        {
            var info = new UpdateMobileUserInfoDto();
            // The await must finish before the fields are read. Otherwise the request would carry
            // whatever values the new object starts with.
            await IdService.FillIdentificationAsync(info);

            request.SetField("androidId", info.AndroidId);
            request.SetField("imei", info.IMEI);

            request.SetField("serialNumber", info.SerialNumber);
        }
    }
}
