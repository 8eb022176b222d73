/*
 * Base for watermark animation components. It keeps one parsed configuration and one
 * animation-player channel name per watermark key and plays the animation a subclass builds when a
 * start is requested. Configurations arrive from the storage's ConfigurationUpdated event and are
 * filtered by the subclass's Type, parsed from JSON and checked by IsConfigurationValid. On start,
 * the icons of the current response that carry the key are collected. Any running channel for the
 * key is stopped, and a game field presenter is built from the reel positions cached from
 * SlotStateInitEvent. The subclass animation is then queued with the presenter's disposal and
 * played. Initialization must therefore run, and the init event must arrive, before the first
 * start.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Types;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.OffsetCalculator;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation.Facade;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using EventBus;
using Core.Controllers.Infra.Events;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations
{
    public abstract class IconWatermarksAnimationComponentBase<T> : SlotComponentBase, IIconWatermarksAnimation
    {
        /// <summary>
        /// Formatted with the key and the animation type, so key "k" with type "Fly" gives
        /// "k_Fly_IconWatermarkChannel", one channel per key.
        /// </summary>
        private const string AnimationChannelNamePattern = "{0}_{1}_IconWatermarkChannel";

        private readonly Logger _log = LogManager.Default.GetLogger("IconWatermarks|IconWatermarksAnimationComponentBase");

        private readonly IChannelControllable _animationPlayer;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IIconWatermarksDetectorsFacade _iconWatermarksDetectorsFacade;
        private readonly IIconWatermarksAnimationResourceProvidersFacade _iconWatermarksResourceProviderFacade;
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
        private readonly IIconWatermarksReelEngineProxy _iconWatermarksReelEngineProxy;

        /// <summary>
        /// Both maps are filled on Added and cleared on Removed. An Updated message changes only
        /// the configuration and only for a key already present.
        /// </summary>
        private readonly Dictionary<string, T> _watermarkKeyToConfigurationMap = new Dictionary<string, T>();
        private readonly Dictionary<string, string> _watermarkKeyToChannelMap = new Dictionary<string, string>();
        private IIconWatermarksOffsetCalculator _iconWatermarksOffsetCalculator;
        /// <summary>
        /// Set only by SlotStateInitEvent. Every presenter maps icon locations to positions through
        /// it.
        /// </summary>
        private PositionOnReelsDto _positionOnReelsDto;
        private ContainerNode _holder;

        protected IconWatermarksAnimationComponentBase(
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusPublisher eventBusPublisher,
            IIconWatermarksDetectorsFacade iconWatermarksDetectorsFacade,
            IIconWatermarksAnimationResourceProvidersFacade iconWatermarksResourceProviderFacade,
            IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage,
            IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _eventBusPublisher = eventBusPublisher;
            _iconWatermarksDetectorsFacade = iconWatermarksDetectorsFacade;
            _iconWatermarksResourceProviderFacade = iconWatermarksResourceProviderFacade;
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
            _iconWatermarksReelEngineProxy = iconWatermarksReelEngineProxy;
        }

        public abstract string Type { get; }

        /// <summary>
        /// A key with no stored configuration is ignored, because it was never added, was removed,
        /// or failed parsing or validation.
        /// </summary>
        public void OnStartIconWatermarksAnimation(string watermarkKey)
        {
            if (!_watermarkKeyToConfigurationMap.ContainsKey(watermarkKey))
            {
                return;
            }

            var viewReelsWatermarkIconLocation = GetViewReelsWatermarkIconLocation(watermarkKey);
            // When none of the current icons carry the key, no animation is built and listeners
            // are only told to hide the watermarks.
            if (viewReelsWatermarkIconLocation.Count == 0)
            {
                _eventBusPublisher.Publish("BRITEVEX.IconWatermarks", "HideIconWatermarks", watermarkKey);
                return;
            }

            // Stopping first keeps two runs from sharing one channel.
            InterruptIfItsRunning(watermarkKey);

            _iconWatermarksResourceProviderFacade.UpdateResource(watermarkKey);

            // Returns without publishing anything when the facade still has no resources for the
            // key after updating.
            if (!_iconWatermarksResourceProviderFacade.HasResources(watermarkKey))
            {
                return;
            }

            var gameFieldPresenter = CreateGameFieldPresenter(watermarkKey);

            var animation = GetAnimation(watermarkKey, _watermarkKeyToConfigurationMap[watermarkKey], viewReelsWatermarkIconLocation, gameFieldPresenter);

            var animationChannelName = _watermarkKeyToChannelMap[watermarkKey];
            // Disposing the presenter is queued after the animation, so the presenter lives
            // exactly as long as the run.
            _animationPlayer.AddInChannel(animationChannelName, new SeriesAction(new[]
            {
                animation,
                gameFieldPresenter.Dispose()
            }));
            _animationPlayer.PlayChannel(animationChannelName);
            // The callback is registered after the channel has started, and each start registers
            // it again.
            _animationPlayer.RegisterOnChannelFinished(animationChannelName,DoOnAnimationChannelStopped);
        }

        protected abstract AbstractIntervalAction GetAnimation(string watermarkKey, T configuration,
            IReadOnlyList<ReelLinePositionIconInfo> viewReelsWatermarkIconLocation,
            GameFieldPresenter.GameFieldPresenter gameFieldPresenter);

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Watermarks are drawn in the feature top-most scene, and offsets are later mapped
            // through this holder's world transform.
            _holder = Scenes.FeatureTopMost;

            _iconWatermarksOffsetCalculator = new IconWatermarksOffsetCalculator(_iconWatermarksReelEngineProxy.AllReelEngineConfigs);

            _iconWatermarksConfigurationStorage.ConfigurationUpdated += OnConfigurationStorageUpdate;
        }

        protected override void OnDispose()
        {
            // Unsubscribed before base disposal. The handler also checks DisposeToken for updates
            // that arrive during disposal.
            _iconWatermarksConfigurationStorage.ConfigurationUpdated -= OnConfigurationStorageUpdate;

            base.OnDispose();
        }

        protected override bool HandleEvent(IEvent e)
        {
            var slotsStateInitEvent = e as SlotStateInitEvent;
            if (slotsStateInitEvent != null)
            {
                // Only the init event is read here. Every event, including this one, is still
                // passed on to the base class.
                _positionOnReelsDto = slotsStateInitEvent.PositionOnReelsDto;
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// Hook for subclasses, called with the channel name when a channel finishes.
        /// </summary>
        protected virtual void DoOnAnimationChannelStopped(string channelId){ }

        protected virtual bool IsConfigurationValid(string watermarkKey, T configuration)
        {
            return true;
        }

        private void OnConfigurationStorageUpdate(string watermarkKey, ConfigurationUpdateType type, IconWatermarksConfiguration iconWatermarksConfiguration)
        {
            // Every component receives every update, so each one keeps only configurations of its
            // own animation type.
            if (Type != iconWatermarksConfiguration.AnimationType || DisposeToken.IsCancellationRequested)
            {
                return;
            }

            // Removal drops the configuration and the channel name, so later starts for the key
            // are ignored.
            if (type == ConfigurationUpdateType.Removed)
            {
                if (_watermarkKeyToConfigurationMap.ContainsKey(watermarkKey))
                {
                    _watermarkKeyToConfigurationMap.Remove(watermarkKey);
                }

                if (_watermarkKeyToChannelMap.ContainsKey(watermarkKey))
                {
                    _watermarkKeyToChannelMap.Remove(watermarkKey);
                }

                return;
            }

            T configuration;
            try
            {
                // Only JsonReaderException is caught here. The key then stays unknown and
                // InvalidConfiguration is published.
                configuration = JsonParser.Implementation.JsonConvert.DeserializeObject<T>(iconWatermarksConfiguration.AnimationConfiguration);
            }
            catch (Newtonsoft.Json.JsonReaderException exception)
            {
                var message = $"Cannot parse animation configuration for key '{watermarkKey}' and watermark name '{iconWatermarksConfiguration.WatermarkName}'. Exception: '{exception.Message}'";
                _log.Error(SF.Common.Logging.LogCategory.Machine, message);
                _eventBusPublisher.Publish("BRITEVEX.IconWatermarks", "InvalidConfiguration", watermarkKey);
                return;
            }

            // A configuration that parses but fails the subclass check is logged and reported the
            // same way as a parse failure.
            if (!IsConfigurationValid(watermarkKey, configuration))
            {
                var message = $"IconWatermarks configuration for key '{watermarkKey}' and watermark name '{iconWatermarksConfiguration.WatermarkName}' has wrong animation configuration";
                _log.Error(SF.Common.Logging.LogCategory.Machine, message);
                _eventBusPublisher.Publish("BRITEVEX.IconWatermarks", "InvalidConfiguration", watermarkKey);
                return;
            }

            AddOrUpdateConfiguration(watermarkKey, type, configuration);

            // The channel name is created only on Added. An update keeps the existing channel, so
            // a running animation can still be found and stopped.
            if (type == ConfigurationUpdateType.Added)
            {
                _watermarkKeyToChannelMap.Add(watermarkKey, string.Format(AnimationChannelNamePattern, watermarkKey, iconWatermarksConfiguration.AnimationType));
            }
        }

        private void AddOrUpdateConfiguration(string watermarkKey, ConfigurationUpdateType type, T configuration)
        {
            switch (type)
            {
                case ConfigurationUpdateType.Added:
                    // A second Added for a key already present leaves the stored configuration
                    // unchanged.
                    if (!_watermarkKeyToConfigurationMap.ContainsKey(watermarkKey))
                    {
                        _watermarkKeyToConfigurationMap.Add(watermarkKey, configuration);
                    }
                    break;
                case ConfigurationUpdateType.Updated:
                    // An Updated for an unknown key is ignored instead of being added.
                    if (_watermarkKeyToConfigurationMap.ContainsKey(watermarkKey))
                    {
                        _watermarkKeyToConfigurationMap[watermarkKey] = configuration;
                    }
                    break;
            }
        }

        private IReadOnlyList<ReelLinePositionIconInfo> GetViewReelsWatermarkIconLocation(string watermarkKey)
        {
            var viewReelsWatermarkIconLocation = new List<ReelLinePositionIconInfo>();

            // Scans the current response in its own order and keeps each icon whose detectors list
            // this key, so the result keeps the response order.
            foreach (var info in CurrentResponse.Icons)
            {
                if (_iconWatermarksDetectorsFacade.GetAvailableWatermarkKeys(info.GameFieldIndex, info.ReelIndex, info.LineIndex, info.IconId).Any(key => key == watermarkKey))
                {
                    viewReelsWatermarkIconLocation.Add(info);
                }
            }

            return viewReelsWatermarkIconLocation;
        }

        protected void InterruptIfItsRunning(string watermarkKey)
        {
            if (watermarkKey != null)
            {
                // The indexer requires a channel name for the key. Keys that reach this point from
                // a start already have one, because it is created with the configuration on Added.
                var animationChannelName = _watermarkKeyToChannelMap[watermarkKey];
                var channelState = _animationPlayer.GetChannelState(animationChannelName);
                // Only a playing or paused channel is stopped. Other states are left as they are.
                if (channelState.Status == ChannelStatus.Playing || channelState.Status == ChannelStatus.Paused)
                {
                    _animationPlayer.StopChannel(animationChannelName);
                }
            }
        }

        private GameFieldPresenter.GameFieldPresenter CreateGameFieldPresenter(string watermarkKey)
        {
            // Each position is the reel position of the icon location plus the watermark's offset
            // for that location's field.
            var gameFieldPresenter = new GameFieldPresenter.GameFieldPresenter(
                new PositionWithOffsetProvider(
                    new ByIconLocationPositionProvider(_positionOnReelsDto),
                    iconLocation => ProvidePositionOffsetByIconLocation(watermarkKey, iconLocation)),
                _holder,
                new IconWatermarksReferenceResourceProvider(
                    watermarkKey,
                    _iconWatermarksResourceProviderFacade,
                    ProvideIconIdByIconLocation));

            // Init runs here, so callers receive a presenter that is ready to use.
            gameFieldPresenter.Init();

            return gameFieldPresenter;
        }

        protected Vector2D ProvidePositionOffsetByIconLocation(string watermarkKey, IIconLocation iconLocation)
        {
            var watermarksConfiguration = _iconWatermarksConfigurationStorage.GetConfigurationByKey(watermarkKey);

            var watermarkSize = _iconWatermarksConfigurationStorage.GetWatermarkSize(watermarkKey, iconLocation.GameFieldIndex);

            var offset = _iconWatermarksOffsetCalculator.Calculate(
                watermarkSize,
                iconLocation.GameFieldIndex,
                watermarksConfiguration.Location);

            // The offset computed from the watermark size, field and configured location is mapped
            // through the holder's world transform before use.
            return Matrix2D.Multiply(_holder.TransformModel.WorldTransform.Transform, offset);
        }

        private int ProvideIconIdByIconLocation(IIconLocation iconLocation)
        {
            // Matches on field, reel and line only. The first response icon at that location wins.
            var infoIcon = CurrentResponse.Icons.FirstOrDefault(info => info.GameFieldIndex == iconLocation.GameFieldIndex
                                                                        && info.ReelIndex == iconLocation.ReelIndex
                                                                        && info.LineIndex == iconLocation.LineIndex);
            if (infoIcon != null)
            {
                return infoIcon.IconId;
            }

            // -1 is returned when the current response has no icon at that location.
            return -1;
        }

    }

    /// <summary>
    /// Links a presenter's resource requests to the watermark resource facade for one fixed key,
    /// looking up the icon id of each location through the given delegate.
    /// </summary>
    public class IconWatermarksReferenceResourceProvider : IReferenceResourceProvider
    {
        private readonly string _watermarkKey;
        private readonly IIconWatermarksAnimationResourceProvidersFacade _iconWatermarksResourceProviderFacade;
        private readonly System.Func<IIconLocation, int> _iconIdSource;
        /// <summary>
        /// One empty array held per provider and returned for every null request, so no new array
        /// is allocated.
        /// </summary>
        private readonly AbstractNode[] _emptyAbstractNodeArray = new AbstractNode[0];

        public IconWatermarksReferenceResourceProvider(string watermarkKey,
            IIconWatermarksAnimationResourceProvidersFacade iconWatermarksResourceProviderFacade,
            System.Func<IIconLocation, int> iconIdSource)
        {
            _watermarkKey = watermarkKey;
            _iconWatermarksResourceProviderFacade = iconWatermarksResourceProviderFacade;
            _iconIdSource = iconIdSource;
        }

        public AbstractNode GetResource(string watermarkKey, IIconLocation iconLocation)
        {
            // Uses the key given to the constructor, not the watermarkKey parameter.
            return _iconWatermarksResourceProviderFacade.GetResource(_watermarkKey, iconLocation.GameFieldIndex, iconLocation.ReelIndex,
                iconLocation.LineIndex, _iconIdSource(iconLocation));
        }

        public AbstractNode[] GetAllResources(string name, IIconLocation[] iconLocations = null)
        {
            if (iconLocations == null)
            {
                return _emptyAbstractNodeArray;
            }
            // Duplicate nodes are removed with Distinct, so locations that resolve to the same
            // node return it once. The order of first appearance is kept.
            return iconLocations.Select(l => GetResource(name, l)).Distinct().ToArray();
        }
    }
}
