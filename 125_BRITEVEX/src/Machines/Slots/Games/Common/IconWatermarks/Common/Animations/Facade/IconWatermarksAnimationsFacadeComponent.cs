/*
 * Routes watermark trigger names from the event bus either to watermark show requests or to the
 * registered animation instances. A map from watermark key to animation type is filled and trimmed
 * by configuration storage updates, and a configuration whose animation type no instance declares
 * is rejected. When a trigger arrives, each tracked key's configuration decides what happens: a
 * match in its show trigger names publishes ShowIconWatermarks, and otherwise a match in its
 * animation trigger names starts the animation for that key's type. Subscriptions are made in
 * OnInitialize and released in OnDispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using Monosyne.Ext;

using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Components;

using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations.Facade
{
    public class IconWatermarksAnimationsFacadeComponent : SlotComponentBase
    {
        #region Class Fields

        /// <summary>
        /// Keyed by each animation's Type. The constructor's Add throws if two animations share a
        /// Type.
        /// </summary>
        private readonly IDictionary<string, IIconWatermarksAnimation> _animationTypeToAnimationInstanceMap;
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// Every animation type that has an instance, used to validate incoming configurations.
        /// </summary>
        private readonly string[] _existentAnimationTypes;
        /// <summary>
        /// Holds only keys whose configuration passed validation. Trigger handling walks these
        /// keys.
        /// </summary>
        private readonly IDictionary<string, string> _watermarkKeyToAnimationTypeMap = new Dictionary<string, string>();
        private readonly IList<IDisposable> _subscriptions = new List<IDisposable>();

        private static readonly Logger Log = LogManager.Default.GetLogger("IconWatermarks|IconWatermarksAnimationsFacadeComponent");

        #endregion
        #region Constructor

        public IconWatermarksAnimationsFacadeComponent(
            IEventBusService eventBusService,
            IEnumerable<IIconWatermarksAnimation> iconWatermarksAnimations,
            IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage
            )
        {
            _eventBusService = eventBusService;

            // The sequence is materialized once so that both helper passes read the same items.
            var animationsList = iconWatermarksAnimations.ToList();
            _existentAnimationTypes = CollectExistentAnimationTypes(animationsList);
            _animationTypeToAnimationInstanceMap = CollectAnimationTypeToAnimationInstanceMap(animationsList);
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
        }

        #endregion !Constructor
        #region Protected Methods

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The returned handle is kept so that OnDispose can end the subscription.
            _subscriptions.Add(_eventBusService.Subscribe<string>("BRITEVEX.IconWatermarks",
                "StartIconWatermarksAnimation", OnStartIconAnimation));

            // The key map is filled only through this handler.
            _iconWatermarksConfigurationStorage.ConfigurationUpdated += OnConfigurationStorageUpdate;
        }

        protected override void OnDispose()
        {
            _iconWatermarksConfigurationStorage.ConfigurationUpdated -= OnConfigurationStorageUpdate;

            // Disposing and then clearing means a later dispose finds nothing left to release.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();

            base.OnDispose();
        }

        #endregion !Protected Methods
        #region Private Methods

        /// <summary>
        /// The show check comes first, so a trigger in both of a key's lists shows the watermark
        /// without animating. For example, if trigger T is in key A's show list and key B's
        /// animation list, T publishes a show for A and starts B's animation.
        /// </summary>
        private void OnStartIconAnimation(string triggerName)
        {
            foreach (string watermarkKey in _watermarkKeyToAnimationTypeMap.Keys)
            {
                IconWatermarksConfiguration configuration = _iconWatermarksConfigurationStorage.GetConfigurationByKey(watermarkKey);

                if (configuration.ShowWatermarkTriggerNames != null &&
                    Array.IndexOf(configuration.ShowWatermarkTriggerNames, triggerName) > -1)
                {
                    _eventBusService.Publish("BRITEVEX.IconWatermarks", "ShowIconWatermarks", watermarkKey);
                }
                else if (configuration.AnimationTriggerNames != null &&
                    Array.IndexOf(configuration.AnimationTriggerNames, triggerName) > -1)
                {
                    string animationType = _watermarkKeyToAnimationTypeMap[watermarkKey];

                    // A key whose type has no instance is passed over and the loop moves to the
                    // next key.
                    if (!_animationTypeToAnimationInstanceMap.ContainsKey(animationType))
                    {
                        continue;
                    }

                    IIconWatermarksAnimation animationInstance = _animationTypeToAnimationInstanceMap[animationType];
                    animationInstance.OnStartIconWatermarksAnimation(watermarkKey);
                }
            }
        }

        private void OnConfigurationStorageUpdate(
            string watermarkKey,
            ConfigurationUpdateType type,
            IconWatermarksConfiguration iconWatermarksConfiguration)
        {
            // Removal drops the key whatever the configuration holds, and a key that is not
            // tracked is ignored.
            if (type == ConfigurationUpdateType.Removed)
            {
                if (_watermarkKeyToAnimationTypeMap.ContainsKey(watermarkKey))
                {
                    _watermarkKeyToAnimationTypeMap.Remove(watermarkKey);
                }

                return;
            }

            // A configuration with an unknown type is logged, reported on the bus and not applied.
            // For an update this leaves the key with its previous type.
            if (Array.IndexOf(_existentAnimationTypes, iconWatermarksConfiguration.AnimationType) == -1)
            {
                var errorLog = $"IconWatermarks configuration for key '{watermarkKey}' and " +
                               $"watermark name '{iconWatermarksConfiguration.WatermarkName}' " +
                               $"Watermarks configuration has invalid Detector Type: {iconWatermarksConfiguration.AnimationType}";
                Log.Error(errorLog);

                _eventBusService.Publish("BRITEVEX.IconWatermarks", "InvalidConfiguration", watermarkKey);

                return;
            }

            AddOrUpdateConfiguration(watermarkKey, type, iconWatermarksConfiguration);
        }

        private void AddOrUpdateConfiguration(
            string watermarkKey,
            ConfigurationUpdateType type,
            IconWatermarksConfiguration iconWatermarksConfiguration)
        {
            // Added keeps the first type if the key already exists. Updated changes only keys that
            // are already tracked, so an update for an untracked key adds nothing. Other update
            // types change nothing.
            switch (type)
            {
                case ConfigurationUpdateType.Added:
                    if (!_watermarkKeyToAnimationTypeMap.ContainsKey(watermarkKey))
                    {
                        _watermarkKeyToAnimationTypeMap.Add(watermarkKey, iconWatermarksConfiguration.AnimationType);
                    }
                    break;

                case ConfigurationUpdateType.Updated:
                    if (_watermarkKeyToAnimationTypeMap.ContainsKey(watermarkKey))
                    {
                        _watermarkKeyToAnimationTypeMap[watermarkKey] = iconWatermarksConfiguration.AnimationType;
                    }
                    break;

            }
        }

        /// <summary>
        /// Lists the Type of each animation in input order; duplicates stay in this array.
        /// </summary>
        private string[] CollectExistentAnimationTypes(IReadOnlyList<IIconWatermarksAnimation> iconWatermarksAnimations)
        {
            var animationTypes = new string[iconWatermarksAnimations.Count];

            for (int i = 0; i < iconWatermarksAnimations.Count; i++)
            {
                IIconWatermarksAnimation animation = iconWatermarksAnimations[i];
                animationTypes[i] = animation.Type;
            }

            return animationTypes;
        }

        private IDictionary<string, IIconWatermarksAnimation> CollectAnimationTypeToAnimationInstanceMap(IReadOnlyList<IIconWatermarksAnimation> iconWatermarksAnimations)
        {
            var animations = new Dictionary<string, IIconWatermarksAnimation>(iconWatermarksAnimations.Count);

            foreach (IIconWatermarksAnimation animation in iconWatermarksAnimations)
            {
                animations.Add(animation.Type, animation);
            }

            return animations;
        }

        #endregion !Private Methods
    }
}
