/*
 * Resource provider for the "RemoteResource" asset type. RequestResource asks the remote assets
 * handler to fetch the assets under the config's "assetsTag", and IsResourceReady asks the same
 * handler whether that tag is available. GetResource creates and initializes a PrecogAnimationView
 * from the config's "assetsPath" through the UI factory. Each failure path publishes a PrecogError
 * event and logs, except two. IsResourceReady just returns false, and a disposal during creation
 * returns null quietly.
 */
using EventBus;
using EventBus.Ext;
using Monosyne.Dev;
using Monosyne.Ext;
using Newtonsoft.Json.Linq;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.View;
using System;
using System.Threading.Tasks;
using XLog;
using JTokenType = Newtonsoft.Json.Linq.JTokenType;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.ResourceProviders
{
    public class PrecogRemoteResourceProviderComponent : SlotComponentBase, IPrecogResourceProvider
    {
        #region Константы

        private const string AssetsPathFieldId = "assetsPath";
        private const string AssetsTagFieldId = "assetsTag";
        /// <summary>
        /// Must equal PrecogAssetConfig.assetsType for the resource manager to route assets to this
        /// provider.
        /// </summary>
        private const string ResourceProviderType = "RemoteResource";

        #endregion

        #region Поля

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IUIFactory _uiFactory;
        private readonly IEventBusService _eventBusService;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PrecogRemoteResourceProviderComponent));

        #endregion

        #region Конструктор

        public PrecogRemoteResourceProviderComponent(IRemoteAssetsHandler assetsHandler, IUIFactory uiFactory, IEventBusService eventBusService)
        {
            _assetsHandler = assetsHandler;
            _uiFactory = uiFactory;
            _eventBusService = eventBusService;
        }     

        #endregion

        #region Реализация IPrecogResourceProvider
     
        /// <summary>
        /// Тип поставщика ресурсов.
        /// </summary>
        public string ProviderType => ResourceProviderType;

        /// <summary>
        /// Отдатит ресурс.
        /// </summary>
        /// <param name="assetsConfig">Конфиг для обработки ключ - значение.</param>
        /// <returns>Интерфейс View.</returns>
        public async Task<IPrecogAnimationView> GetResource(JObject assetsConfig)
        {
            // The path must be a JSON string token; a number or an object under that key counts as
            // missing.
            if (assetsConfig.TryGetValue(AssetsPathFieldId, out var assetsPathValue) &&
                assetsPathValue.Type == JTokenType.String)
            {
                var resourcePath = assetsPathValue.ToString();
                // The factory returns a pair whose Key reports success and whose Value holds the
                // created view.
                var creationResult = await _uiFactory.TryCreateAndInitializeWithPathAsync<PrecogAnimationView>(
                    resourcePath,
                    ContentSystem.Scenes.SceneVersion.V3);

                // Checked after the await, so a provider disposed while the view was loading
                // returns null without reporting an error.
                if (DisposeToken.IsCancellationRequested)
                {
                    return null;
                }

                if (creationResult.Key)
                {
                    return creationResult.Value;
                }

                _eventBusService.SerializeAndPublish(
                    "BRITEVEX.Machines",
                    "PrecogError",
                    new PrecogErrorDto {GameId = GameId, Message = "resource_not_created"});

                Log.Error(
                    $"Resource by path '{resourcePath}' wasn't initialized. Precog popup is not shown.");

                return null;
            }

            // Reached when the key is absent or not a string; the resource manager then returns
            // Empty, so nothing is shown for this asset.
            _eventBusService.SerializeAndPublish(
                "BRITEVEX.Machines",
                "PrecogError",
                new PrecogErrorDto {GameId = GameId, Message = "asset_path_not_configured"});
            Log.Error(
                $"Incorrect or missing field '{AssetsPathFieldId}' in assets configuration. Precog popup is not shown.");

            return null;
        }

        /// <summary>
        /// Запросит ресурсы(если нужен запрос).
        /// </summary>
        /// <param name="assetsConfig">Конфиг для обработки ключ - значение.</param>
        public void RequestResource(JObject assetsConfig)
        {
            // Only a string tag is forwarded. The tag drives both requesting and readiness checks,
            // while the path is used only for creation.
            if (assetsConfig.TryGetValue(AssetsTagFieldId, out var assetsTagValue) &&
                assetsTagValue.Type == JTokenType.String)
            {
                _assetsHandler.RequestResources(assetsTagValue.ToString());
                return;
            }

            _eventBusService.SerializeAndPublish(
                "BRITEVEX.Machines",
                "PrecogError",
                new PrecogErrorDto {GameId = GameId, Message = "invalid_resource_tag"});
            Log.Error(
                $"Incorrect or missing field '{AssetsTagFieldId}' in assets configuration. Precog popup resource can't be requested.");
        }

        /// <summary>
        /// Проверит готовность ресурса.
        /// </summary>
        /// <param name="assetsConfig">Конфиг для обработки ключ - значение.</param>
        public bool IsResourceReady(JObject assetsConfig)
        {
            // A missing or non-string tag makes the resource count as not ready, which the
            // resource manager then reports as resource_not_ready.
            return assetsConfig.TryGetValue(AssetsTagFieldId, out var assetsTagValue) &&
                   assetsTagValue.Type == JTokenType.String &&
                   _assetsHandler.IsAssetsAvailable(assetsTagValue.ToString());
        }

        #endregion
    }
}
