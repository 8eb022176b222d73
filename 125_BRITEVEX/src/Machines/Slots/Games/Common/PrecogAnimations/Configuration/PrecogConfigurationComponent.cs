/*
 * Loads the precog animation configuration for the current game from a dynamic asset, parses it as
 * JSON and validates it. It then splits the "configs" entries: the entry with detectorType
 * "Default" becomes DefaultConfig and all others go into Configs, while "assetConfigs" fills
 * AssetConfigs. The state moves from InProcess to Initialized, InvalidConfiguration or
 * UnavailableService. Each failure publishes a PrecogError event with a short message code.
 * Because the arrays are filled only on success, callers should check PrecogConfigurationState
 * before reading them.
 */
using System.Threading;
using EventBus;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components;
using XLog;
using System.Threading.Tasks;
using System.Collections.Generic;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Configuration
{
    public class PrecogConfigurationComponent : SlotComponentBase, IPrecogConfiguration
    {
        private const string Probability = "probability";
        private const string Priority = "priority";
        private const string AssetNames = "assetNames";

        private const string Configurations = "configs";
        private const string AssetConfigurations = "assetConfigs";

        private const string DetectorType = "detectorType";
        private const string DetectorConfig = "detectorConfig";

        private const string DefaultType = "Default";
        private const string AssetName = "config";
        private const string ConfigurationPattern = "precog_configuration_{0}";
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PrecogConfigurationComponent));

        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// These three fields are assigned only by BuildConfigurationData, so they keep their
        /// earlier values after any failed or cancelled load.
        /// </summary>
        private PrecogConfig[] _configs;
        private PrecogAssetConfig[] _assetConfigs;
        private PrecogConfigurationState _precogConfigurationState;
        private PrecogConfig _defaultConfig;

        public PrecogConfigurationComponent(
            IDynamicAssetsService dynamicAssetsService,
            IEventBusService eventBusService)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _eventBusService = eventBusService;
        }

        public PrecogConfigurationState PrecogConfigurationState => _precogConfigurationState;

        public PrecogConfig DefaultConfig => _defaultConfig;

        public PrecogConfig[] Configs => _configs;

        public PrecogAssetConfig[] AssetConfigs => _assetConfigs;

        public async Task InitializeConfiguration(CancellationToken token)
        {
            // If the token is cancelled during the asset load, the method returns and the state
            // stays InProcess.
            _precogConfigurationState = PrecogConfigurationState.InProcess;

            // The asset id is the game id in the pattern; for example, GameId 42 gives
            // "precog_configuration_42", read under the asset name "config".
            var configuration = await _dynamicAssetsService.GetObjectAsset<object>(string.Format(ConfigurationPattern, GameId), AssetName, DisposeToken);

            if (token.IsCancellationRequested)
            {
                return;
            }

            if (configuration != null)
            {
                JObject configurations;
                try
                {
                    // The loaded object is turned back into text and parsed, so any value whose
                    // ToString is not valid JSON ends in InvalidConfiguration.
                    configurations = JObject.Parse(configuration.ToString());
                }
                catch (JsonReaderException)
                {
                    _precogConfigurationState = PrecogConfigurationState.InvalidConfiguration;
                    SendEventLogNotification("not_valid_json");
                    Log.Error("Invalid JSON configuration");

                    return;
                }

                if (!ValidateConfiguration(configurations, out var error))
                {
                    _precogConfigurationState = PrecogConfigurationState.InvalidConfiguration;
                    SendEventLogNotification("not_valid_config");
                    Log.Error(error);
                    return;
                }

                // Data is built only after validation has passed, so BuildConfigurationData can
                // index "configs" and "assetConfigs" without checks.
                BuildConfigurationData(configurations);
                _precogConfigurationState = PrecogConfigurationState.Initialized;
            }
            else
            {
                // A null asset counts as an unavailable service rather than an invalid
                // configuration.
                SendEventLogNotification("no_config");
                _precogConfigurationState = PrecogConfigurationState.UnavailableService;
            }
        }

        private void SendEventLogNotification(string message)
        {
            _eventBusService.SerializeAndPublish(
                "BRITEVEX.Machines",
                "PrecogError",
                new PrecogErrorDto
                {
                    GameId = GameId,
                    Message = message,
                });
        }

        private void BuildConfigurationData(JObject configurations)
        {
            var configJArray = configurations[Configurations].Value<JArray>();
            var configList = new List<PrecogConfig>();

            foreach (var configJToken in configJArray)
            {
                var config = configJToken.ToObject<PrecogConfig>();

                // If several entries have the "Default" type, the last one is kept; if none has
                // it, _defaultConfig keeps its earlier value.
                if (config.detectorType == DefaultType)
                {
                    _defaultConfig = config;
                }
                else
                {
                    configList.Add(config);
                }
            }

            _configs = configList.ToArray();

            var assetConfigJArray = configurations[AssetConfigurations].Value<JArray>();
            // Asset config entries are only checked to form an array, so each element is converted
            // with ToObject without further field checks.
            _assetConfigs = new PrecogAssetConfig[assetConfigJArray.Count];

            for (var i = 0; i < assetConfigJArray.Count; i++)
            {
                var assetConfigJToken = assetConfigJArray[i];
                var config = assetConfigJToken.ToObject<PrecogAssetConfig>();

                _assetConfigs[i] = config;
            }
        }

        private bool ValidateConfiguration(JObject configuration, out string errorDescription)
        {
            // The message is a template whose {0} is replaced by the name of the first missing or
            // wrongly typed field.
            errorDescription = "Precog animation unavailable, be cause invalid configuration, missing or incorrect field - {0}";

            // First layer check
            if (!configuration.TryGetValue(Configurations, out var jToken) || configuration[Configurations].Type != JTokenType.Array)
            {
                errorDescription = string.Format(errorDescription, Configurations);
                return false;
            }

            // Second layer check
            foreach (var token in configuration[Configurations].Value<JArray>())
            {
                // An array entry that is not an object fails validation.
                if (token.Type != JTokenType.Object)
                {
                    errorDescription = string.Format(errorDescription, Configurations);
                    return false;
                }

                var configToken = token.Value<JObject>();
                // Every entry needs a string detectorType, and the entry's other rules depend on
                // whether it equals "Default".
                if (!configToken.TryGetValue(DetectorType, out jToken) || configToken[DetectorType].Type != JTokenType.String)
                {
                    errorDescription = string.Format(errorDescription, DetectorType);
                    return false;
                }

                // Non-default entries also need an object detectorConfig and an integer priority;
                // the "Default" entry may omit both.
                var isNoDefaultType = (string) configToken[DetectorType] != DefaultType;

                if (isNoDefaultType)
                {
                    if (!configToken.TryGetValue(DetectorConfig, out jToken) || configToken[DetectorConfig].Type != JTokenType.Object)
                    {
                        errorDescription = string.Format(errorDescription, DetectorConfig);
                        return false;
                    }
                }

                if (isNoDefaultType)
                {
                    if (!configToken.TryGetValue(Priority, out jToken) || configToken[Priority].Type != JTokenType.Integer)
                    {
                        errorDescription = string.Format(errorDescription, Priority);
                        return false;
                    }
                }

                // Every entry needs an integer probability, so a fractional value such as 0.5
                // fails this check.
                if (!configToken.TryGetValue(Probability, out jToken) || configToken[Probability].Type != JTokenType.Integer)
                {
                    errorDescription = string.Format(errorDescription, Probability);
                    return false;
                }

                // Every entry needs an assetNames array, whether it is the default entry or not.
                if (!configToken.TryGetValue(AssetNames, out jToken) || configToken[AssetNames].Type != JTokenType.Array)
                {
                    errorDescription = string.Format(errorDescription, AssetNames);
                    return false;
                }
            }

            // The top-level assetConfigs array is checked only after every "configs" entry has
            // passed.
            if (!configuration.TryGetValue(AssetConfigurations, out jToken) || configuration[AssetConfigurations].Type != JTokenType.Array)
            {
                errorDescription = string.Format(errorDescription, AssetConfigurations);
                return false;
            }

            return true;
        }
    }
}
