/*
 * Builds one IconWatermarksUpdateRenderInfoSystem per reel engine, all sharing one offset
 * calculator, and drives them from the component lifecycle. OnInitialize creates and registers the
 * inactive systems and subscribes to the ShowIconWatermarks and HideIconWatermarks bus events.
 * Those events add or remove a watermark key in the allowed set of every system. OnStart activates
 * the systems and listens for configuration removals, which also disable the key. OnStop reverses
 * both steps. OnDispose releases the bus subscriptions.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ReelEngineSystem
{
    using System;
    using System.Linq;
    using global::BRITEVEX.Machines.Slots.Components;
    using Configurations;
    using Configurations.Storage;
    using Core.Utils;
    using Detectors.Facade;
    using global::EventBus;
    using Monosyne.Entities;
    using OffsetCalculator;
    using global::ReelsEngine;
    using ResourceProviders.Static.Facade;
    using ViewUpdater;

    /// <summary>
    /// Initialize main IconWatermarks systems for all ReelEngines.
    /// </summary>
    public class IconWatermarksReelEngineSystemComponent : SlotComponentBase
    {
        /// <summary>
        /// Watermarks detectors facade.
        /// </summary>
        private readonly IIconWatermarksDetectorsFacade _iconWatermarksDetectorsFacade;

        /// <summary>
        /// Watemarks static resource provider facade.
        /// </summary>
        private readonly IIconWatermarksStaticResourceProviderFacade _iconWatermarksStaticResourceProviderFacade;

        /// <summary>
        /// IiconWatermarks view updater provider.
        /// </summary>
        private readonly IIconWatermarkViewUpdaterProvider _iconWatermarkViewUpdaterProvider;

        /// <summary>
        /// Iconwatermarks reel engine proxy.
        /// </summary>
        private readonly IIconWatermarksReelEngineProxy _iconWatermarksReelEngineProxy;

        /// <summary>
        /// IconWatermarks render.
        /// </summary>
        private readonly IIconWatermarksRender _iconWatermarksRender;

        /// <summary>
        /// IconWatermarks configuration storage.
        /// </summary>
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;

        /// <summary>
        /// Game event bus, used to track showing and hiding of watermarks.
        /// </summary>
        private readonly global::EventBus.IEventBusSubscriber _eventBusSubscriber;

        /// <summary>
        /// All IconWatermarksUpdateRenderInfoSystems, handles data.
        /// </summary>
        private IconWatermarksUpdateRenderInfoSystem[] _iconWatermarksUpdateRenderInfoSystems;

        /// <summary>
        /// Subscription collection to fast clean subscriptions.
        /// </summary>
        private IDisposable _subscriptionDisposable;

        /// <summary>
        /// Initializes a new instance of the <see cref="IconWatermarksReelEngineSystemComponent"/> class.
        /// </summary>
        /// <param name="iconWatermarksDetectorsFacade">Watermarks detectors facade.</param>
        /// <param name="iconWatermarksStaticResourceProviderFacade">Watermarks static resource provider facade.</param>
        /// <param name="iconWatermarksRender">IconWatermarks render.</param>
        /// <param name="iconWatermarksConfigurationStorage">IconWatermarks configuration storage.</param>
        /// <param name="eventBusSubscriber">Game event bus, used to track showing and hiding of watermarks.</param>
        /// <param name="iconWatermarkViewUpdaterProvider">IiconWatermarks view updater provider.</param>
        /// <param name="iconWatermarksReelEngineProxy">Iconwatermarks reel engine proxy.</param>
        public IconWatermarksReelEngineSystemComponent(
            IIconWatermarksDetectorsFacade iconWatermarksDetectorsFacade,
            IIconWatermarksStaticResourceProviderFacade iconWatermarksStaticResourceProviderFacade,
            IIconWatermarksRender iconWatermarksRender,
            IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage,
            global::EventBus.IEventBusSubscriber eventBusSubscriber,
            IIconWatermarkViewUpdaterProvider iconWatermarkViewUpdaterProvider,
            IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy)
        {
            this._iconWatermarksDetectorsFacade = iconWatermarksDetectorsFacade;
            this._iconWatermarksStaticResourceProviderFacade = iconWatermarksStaticResourceProviderFacade;
            this._iconWatermarkViewUpdaterProvider = iconWatermarkViewUpdaterProvider;
            this._iconWatermarksReelEngineProxy = iconWatermarksReelEngineProxy;
            this._iconWatermarksRender = iconWatermarksRender;
            this._iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
            this._eventBusSubscriber = eventBusSubscriber;
        }

        /// <summary>
        ///  Initialize component.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The systems must exist before the subscriptions, because both bus handlers loop over
            // this array.
            this._iconWatermarksUpdateRenderInfoSystems = this.GetIconWatermarksUpdateRenderInfoSystems();
            // Both subscriptions go into one CompositeDisposable, so OnDispose can release them
            // with a single call.
            this._subscriptionDisposable = new CompositeDisposable(
                this._eventBusSubscriber.Subscribe<string>("BRITEVEX.IconWatermarks", "ShowIconWatermarks", this.EnableAddingIconWatermarkRenderInfo),
                this._eventBusSubscriber.Subscribe<string>("BRITEVEX.IconWatermarks", "HideIconWatermarks", this.DisableAddingIconWatermarkRenderInfo));
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Configuration removals are only tracked between OnStart and OnStop, so a key removed
            // while stopped stays allowed in the systems.
            this._iconWatermarksConfigurationStorage.ConfigurationUpdated += OnConfigurationUpdated;

            // The systems are created inactive and only run updates from here on.
            foreach (var iconWatermarksUpdateRenderInfoSystem in this._iconWatermarksUpdateRenderInfoSystems)
            {
                iconWatermarksUpdateRenderInfoSystem.Active = true;
            }
        }

        protected override void OnStop()
        {
            foreach (var iconWatermarksUpdateRenderInfoSystem in this._iconWatermarksUpdateRenderInfoSystems)
            {
                iconWatermarksUpdateRenderInfoSystem.Active = false;
            }

            // Detaching here pairs with the attach in OnStart, so a restart does not subscribe the
            // handler twice.
            this._iconWatermarksConfigurationStorage.ConfigurationUpdated -= OnConfigurationUpdated;
            base.OnStop();
        }

        /// <summary>
        /// Dispose component.
        /// </summary>
        protected override void OnDispose()
        {
            // Only the bus subscriptions are released here; the configuration event was already
            // detached in OnStop.
            this._subscriptionDisposable.Dispose();

            base.OnDispose();
        }

        private void OnConfigurationUpdated(string watermarkKey, ConfigurationUpdateType type, IconWatermarksConfiguration iconWatermarksConfiguration)
        {
            // Added and Updated are ignored here, so a new or changed configuration is not
            // rendered until a ShowIconWatermarks event names its key.
            if (type == ConfigurationUpdateType.Removed)
            {
                this.DisableAddingIconWatermarkRenderInfo(watermarkKey);
            }
        }

        private IconWatermarksUpdateRenderInfoSystem[] GetIconWatermarksUpdateRenderInfoSystems()
        {
            // Array slots match reel engine ids, which is the same indexing that
            // EnableAddingIconWatermarkRenderInfo and DisableAddingIconWatermarkRenderInfo rely on
            // through the systems.
            IconWatermarksUpdateRenderInfoSystem[] iconWatermarksUpdateRenderInfoSystems = new IconWatermarksUpdateRenderInfoSystem[this._iconWatermarksReelEngineProxy.ReelEngineCount];
            // Each engine's InternalConfig is cast to IReelsConfig in engine order, so the
            // calculator's list index equals the reel engine id. LINQ Cast throws
            // InvalidCastException for any config that is not an IReelsConfig.
            IconWatermarksOffsetCalculator iconWatermarksOffsetCalculator = new IconWatermarksOffsetCalculator(this._iconWatermarksReelEngineProxy.AllReelEngines.Select(e => e.InternalConfig).Cast<IReelsConfig>().ToArray());
            for (int reelEngineId = 0; reelEngineId < this._iconWatermarksReelEngineProxy.ReelEngineCount; reelEngineId++)
            {
                ReelEngine reelEngine = this._iconWatermarksReelEngineProxy.AllReelEngines[reelEngineId];
                iconWatermarksUpdateRenderInfoSystems[reelEngineId] = this.CreateIconWatermarksUpdateRenderInfoSystem(reelEngineId, reelEngine, iconWatermarksOffsetCalculator);
            }

            return iconWatermarksUpdateRenderInfoSystems;
        }

        private IconWatermarksUpdateRenderInfoSystem CreateIconWatermarksUpdateRenderInfoSystem(int reelEngineId, ReelEngine reelEngine, IIconWatermarksOffsetCalculator iconWatermarksOffsetCalculator)
        {
            // Each system reads entities from its own engine's EntitiesEngine and icon enumerator
            // but shares the facades, renderer, storage and offset calculator.
            IconWatermarksUpdateRenderInfoSystem iconWatermarksUpdateRenderInfoSystem = new IconWatermarksUpdateRenderInfoSystem(
                reelEngineId,
                reelEngine.EntitiesEngine,
                this._iconWatermarksDetectorsFacade,
                this._iconWatermarksStaticResourceProviderFacade,
                this._iconWatermarkViewUpdaterProvider,
                this._iconWatermarksRender,
                iconWatermarksOffsetCalculator,
                reelEngine._iconEnumerator,
                this._iconWatermarksConfigurationStorage)
            {
                UpdateOrder = 950,
                Active = false
            };

            // Register attaches the system to its entities engine. Because Active is false, it
            // produces no render infos until OnStart.
            iconWatermarksUpdateRenderInfoSystem.Register();
            return iconWatermarksUpdateRenderInfoSystem;
        }

        private void EnableAddingIconWatermarkRenderInfo(string watermarkKey)
        {
            // Every reel engine's system receives the same key, so showing a watermark applies to
            // all engines at once.
            foreach (var iconWatermarksUpdateRenderInfoSystem in this._iconWatermarksUpdateRenderInfoSystems)
            {
                iconWatermarksUpdateRenderInfoSystem.EnableAddingIconWatermarkRenderInfo(watermarkKey);
            }
        }

        private void DisableAddingIconWatermarkRenderInfo(string watermarkKey)
        {
            foreach (var iconWatermarksUpdateRenderInfoSystem in this._iconWatermarksUpdateRenderInfoSystems)
            {
                // Removing a key that a system does not hold has no effect.
                iconWatermarksUpdateRenderInfoSystem.DisableAddingIconWatermarkRenderInfo(watermarkKey);
            }
        }
    }
}
