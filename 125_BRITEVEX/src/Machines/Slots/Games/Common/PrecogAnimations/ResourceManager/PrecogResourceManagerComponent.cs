/*
 * Turns the asset names of a fired trigger into a ready view and an animation state.
 * InitializeManager indexes the asset configs by name and asks each config's provider to request
 * its resource ahead of time. GetResourceData keeps only names whose config and provider exist and
 * whose resource is ready, and picks one of them at random. It then loads that asset's view from
 * the provider and picks a random non-active state of the view's state machine. Failures come back
 * as ResourceData.Empty, and several of them also publish PrecogError events.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Ext;
using Monosyne.Dev;
using Monosyne.Scene.V3;
using NetStandard;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Configuration;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.ResourceProviders;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.View;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.ResourceManager
{
    public class PrecogResourceManagerComponent : SlotComponentBase, IPrecogResourceManager
    {
        #region Поля

        private readonly Dictionary<string, IPrecogResourceProvider> _providerTypeToInstanceMap;
        private readonly IEventBusService _eventBusService;
        private Dictionary<string, PrecogAssetConfig> _assetNameToInstanceMap;
        private System.Random _random;

        #endregion

        #region Конструктор

        public PrecogResourceManagerComponent(
            IEnumerable<IPrecogResourceProvider> providers,
            IEventBusService eventBusService)

        {
            // Duplicate ProviderType values make ToDictionary throw, so each provider type can be
            // registered only once.
            _providerTypeToInstanceMap = providers.ToDictionary(provider => provider.ProviderType);
            _eventBusService = eventBusService;
        }

        #endregion

        #region Реализация IPrecogResourceManager

        public void InitializeManager(PrecogAssetConfig[] assetConfigs)
        {
            _random = GameEnvironment.RootScene.Game.Random;
            // Asset names must be unique across configs, or ToDictionary throws before any
            // resource is requested.
            _assetNameToInstanceMap = assetConfigs.ToDictionary(config => config.assetsName);

            foreach (var config in assetConfigs)
            {
                // A config with an unknown provider type is not requested and raises no event;
                // GetAvailableAssets later drops it too.
                if (_providerTypeToInstanceMap.TryGetValue(config.assetsType, out var resourceProviderInstance))
                {
                    resourceProviderInstance.RequestResource(config.assetConfig);
                }
            }
        }

        public async Task<ResourceData> GetResourceData(string[] assetNames)
        {
            var assets = GetAvailableAssets(assetNames);

            if (assets.Any())
            {
                // Example: of names a, b and c, only a and c are ready, which gives a list of two,
                // and Next(2) picks either; a single ready name is used without a draw.
                var calculatedAssetName = assets.Count > 1 ? assets[_random.Next(assets.Count)] : assets.First();
                var config = _assetNameToInstanceMap[calculatedAssetName];

                var view = await _providerTypeToInstanceMap[config.assetsType].GetResource(config.assetConfig);
                // The provider returns null when it could not create the view, and that is passed
                // up as Empty.
                if (view == null)
                {
                    return ResourceData.Empty;
                }

                var state = GetActiveState(view.PrecogControl);
                return new ResourceData(view, config.resourceHolderId, state);
            }

            return ResourceData.Empty;
        }

        #endregion

        #region Закрытые методы

        private List<string> GetAvailableAssets(string[] assetNames)
        {
            var availableAssets = new List<string>();

            // An empty name list is reported as a misconfiguration and then leads to an empty
            // result.
            if (assetNames.Length == 0)
            {
                _eventBusService.SerializeAndPublish(
                    "BRITEVEX.Machines",
                    "PrecogError",
                    new PrecogErrorDto {GameId = GameId, Message = "assets_names_not_configured"});
            }

            foreach (var name in assetNames)
            {
                // Names missing from the map, or whose provider type is unknown, are skipped
                // without an event; only a resource that is not ready is reported.
                if (_assetNameToInstanceMap.TryGetValue(name, out var assetConfig) &&
                    _providerTypeToInstanceMap.TryGetValue(assetConfig.assetsType, out var provider))
                {
                    if (provider.IsResourceReady(assetConfig.assetConfig))
                    {
                        availableAssets.Add(name);
                    }
                    else
                    {
                        _eventBusService.SerializeAndPublish(
                            "BRITEVEX.Machines",
                            "PrecogError",
                            new PrecogErrorDto {GameId = GameId, Message = "resource_not_ready"});
                    }
                }
            }

            return availableAssets;
        }

        private string GetActiveState(ControlNode node)
        {
            if (node != null)
            {
                // Candidate states are the state machine's children minus the first active one.
                // Example: children idle, win and bigwin with idle active leave win and bigwin,
                // and one of them is chosen at random.
                var list = node.StateMachine.Children.ToList();
                list.Remove(node.StateMachine.GetActiveStates().First());
                if (list.Any())
                {
                    if (list.Count > 1)
                    {
                        var index = _random.Next(list.Count);
                        return list[index].Id;
                    }

                    return list.First().Id;
                }

                // A machine whose only child is the active state has nothing to move to, so it is
                // reported and the empty state is returned.
                _eventBusService.SerializeAndPublish(
                    "BRITEVEX.Machines",
                    "PrecogError",
                    new PrecogErrorDto {GameId = GameId, Message = "invalid_resource_structure"});
            }

            // A null control also yields the empty state, but without an event.
            return string.Empty;
        }

        #endregion
    }

    public class ResourceData
    {
        /// <summary>
        /// Shared empty result, which callers detect by its null View and empty State.
        /// </summary>
        public static readonly ResourceData Empty = new ResourceData(null, string.Empty, string.Empty);

        public readonly IPrecogAnimationView View;
        public readonly string HolderId;
        public readonly string State;

        public ResourceData(IPrecogAnimationView view, string holderId, string state)
        {
            View = view;
            HolderId = holderId;
            State = state;
        }
    }
}
