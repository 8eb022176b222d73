/*
 * Reads the routing section of the raw config bundle once, in the constructor, and exposes its
 * service name and pipe map through IGameNetworkConfig. The data comes from the
 * routing_config.json entry of RawConfigData.RawConfigs.
 */
using System.Collections.Generic;
using ArtEngine.Base.ArtEngine.Loader;
using Newtonsoft.Json.Linq;
using SF.Common.Logging;
using BRITEVEX.MAAS.Core.Networking.API;
using BRITEVEX.MAAS.Core.Pipe;

namespace BRITEVEX.MAAS.Machines.Config
{
    public class GameNetworkConfig : IGameNetworkConfig
    {
        private const string ConfigKey = "routing_config.json";
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger<GameNetworkConfig>();

        private ServiceInfoDto _serviceInfo;
        private Dictionary<string, NextPipe> _pipes;

        public GameNetworkConfig(RawConfigData configData)
        {
            InitConfig(configData);
        }

        private void InitConfig(RawConfigData configData)
        {
            // When the entry is missing, only an error is logged. _serviceInfo and _pipes then
            // stay null, so Pipes returns null and reading ServiceName throws
            // NullReferenceException.
            if (configData.RawConfigs.TryGetValue(ConfigKey, out JObject jObject))
            {
                // ToObject maps the JSON onto RoutingConfigDto. The log line below reads
                // ServiceInfo and Pipes, so both must be present in the JSON.
                RoutingConfigDto dto = jObject.ToObject<RoutingConfigDto>();
                _serviceInfo = dto.ServiceInfo;
                _pipes = dto.Pipes;

                Log.Info($"Routing config parsed. Service info: {_serviceInfo.ServiceName}, number of pipes: {_pipes.Count}");
            }
            else
            {
                Log.Error("Routing config has not been loaded");
            }
        }

        public string ServiceName => _serviceInfo.ServiceName;
        public Dictionary<string, NextPipe> Pipes => _pipes;
    }
}
