// Stand-in for the framework's event-stream event factory (BRITEVEX.Analytics.EventStreaming.Events.ES): each
// method makes an event named after the method, carrying its arguments as fields under the parameters' names.
using System.Linq;
using System.Collections.Generic;
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent ClientInstallEvent(string versionCode, string screenWidth, string screenHeight, string screenDensity, string screenRatio) =>
            Event(nameof(ClientInstallEvent), ("versionCode", versionCode), ("screenWidth", screenWidth), ("screenHeight", screenHeight),
                ("screenDensity", screenDensity), ("screenRatio", screenRatio));

        public static EventStreamEvent DeviceConfigurationEvent(string manufacturer, string model, string osVersion, string totalMemory,
            string supportedAbis, string screenDensity, string resolution, string installSource) =>
            Event(nameof(DeviceConfigurationEvent), ("manufacturer", manufacturer), ("model", model), ("osVersion", osVersion),
                ("totalMemory", totalMemory), ("supportedAbis", supportedAbis), ("screenDensity", screenDensity), ("resolution", resolution),
                ("installSource", installSource));

        public static EventStreamEvent RootedInfoEvent(string isRooted) => Event(nameof(RootedInfoEvent), ("isRooted", isRooted));

        public static EventStreamEvent AppsFlyerIdEvent(string appsFlyerId) => Event(nameof(AppsFlyerIdEvent), ("appsFlyerId", appsFlyerId));

        public static EventStreamEvent AppsFlyerIdCollectingErrorEvent(string error) => Event(nameof(AppsFlyerIdCollectingErrorEvent), ("error", error));

        public static EventStreamEvent AppsFlyerAppOpenAttributionEvent(string paramMap) =>
            Event(nameof(AppsFlyerAppOpenAttributionEvent), ("paramMap", paramMap));

        public static EventStreamEvent AppsFlyerAttributionFailureEvent(string error) => Event(nameof(AppsFlyerAttributionFailureEvent), ("error", error));

        public static EventStreamEvent AppsFlyerInstallConversionFailureEvent(string error) =>
            Event(nameof(AppsFlyerInstallConversionFailureEvent), ("error", error));

        public static EventStreamEvent AppsFlyerInstallConversionDataLoadedEvent(string conversionData) =>
            Event(nameof(AppsFlyerInstallConversionDataLoadedEvent), ("conversionData", conversionData));

        public static EventStreamEvent GetAvailableFeaturesLoginEvent(string features) =>
            Event(nameof(GetAvailableFeaturesLoginEvent), ("features", features));

        public static EventStreamEvent GetAvailableFeaturesBackToLobbyEvent(string featuresAdded, string featuresRemoved) =>
            Event(nameof(GetAvailableFeaturesBackToLobbyEvent), ("featuresAdded", featuresAdded), ("featuresRemoved", featuresRemoved));

        public static EventStreamEvent HttpRequestTimeEvent(string endpoint, string status, string exception, string timeMs) =>
            Event(nameof(HttpRequestTimeEvent), ("endpoint", endpoint), ("status", status), ("exception", exception), ("timeMs", timeMs));

        public static EventStreamEvent Event(string name, params (string Name, string Value)[] fields) =>
            new EventStreamEvent(name) { Fields = fields.Select(f => new KeyValuePair<string, string>(f.Name, f.Value)).ToArray() };
    }
}
