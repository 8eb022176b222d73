namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ReelEngineSystem
{
    using Index = Monosyne.Entities.Index;
    using System;
    using System.Collections.Generic;
    using Detectors.Facade;
    using Monosyne;
    using Monosyne.Entities;
    using Monosyne.Scene.V3;
    using Configurations;
    using Configurations.Storage;
    using Monosyne.Utils;
    using OffsetCalculator;
    using global::ReelsEngine;
    using global::ReelsEngine.Components;
    using ResourceProviders.Static.Facade;
    using ViewUpdater;

    /// <summary>
    /// Provides functionality for updating <see cref="IconWatermarksRenderInfo"/> for all necessary icons, that get from detectors.
    /// </summary>
    public class IconWatermarksUpdateRenderInfoSystem : AbstractSystem
    {
        /// <summary>
        /// ReelEngine id.
        /// </summary>
        private readonly int _reelEngineId;

        /// <summary>
        /// Get from reel engine, provide functionality for getting necessary entities.
        /// </summary>
        private readonly IIconWatermarksDetectorsFacade _iconWatermarksDetectorsFacade;

        /// <summary>
        /// Provide static resources <see cref="AbstractNode"/> for current icon id.
        /// </summary>
        private readonly IIconWatermarksStaticResourceProviderFacade _iconWatermarksStaticResourceProviderFacade;

        /// <summary>
        /// Provides <see cref="IIconWatermarkViewUpdater"/> for every icon by it's position.
        /// </summary>
        private readonly IIconWatermarkViewUpdaterProvider _iconWatermarkViewUpdaterProvider;

        /// <summary>
        /// Provide <see cref="IconWatermarksRenderInfo"/>s for rendering. 
        /// </summary>
        private readonly IIconWatermarksRender _iconWatermarksRender;

        /// <summary>
        /// Position offset, make easy to handle different watermark's positions.
        /// </summary>
        private readonly IIconWatermarksOffsetCalculator _iconWatermarksOffsetCalculator;

        /// <summary>
        /// Base feature for ReelEngine configuration.
        /// </summary>
        private readonly IIconEnumerator _iconEnumerator;

        /// <summary>
        /// Entity that draws component.
        /// </summary>
        private readonly Index _drawIndex;

        /// <summary>
        /// Entity that has <see cref="Vector2D"/> position, stores inside <see cref="EntitiesEngine"/>.
        /// </summary>
        private readonly Index _positionIndex;

        /// <summary>
        /// Entity that has int reelIndex, stores inside <see cref="EntitiesEngine"/>.
        /// </summary>
        private readonly Index _reelIndex;

        /// <summary>
        /// Indicates visibility of drawable images.
        /// </summary>
        private readonly Index _visibleIndex;

        /// <summary>
        /// Index value in enumerator.
        /// </summary>
        private readonly Index _enumIndex;

        /// <summary>
        /// Cache of all IconWatermarks drawable entities.
        /// </summary>
        private readonly IArrayHolder<Entity> _drawableEntities;

        /// <summary>
        /// Keys of the watermarks that are currently allowed to be rendered.
        /// </summary>
        private readonly HashSet<string> _watermarksAllowedForRender = new HashSet<string>();

        /// <summary>
        /// Contains watermark's configurations mapped to unique key.
        /// </summary>
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;

        /// <summary>
        /// Initializes a new instance of the <see cref="IconWatermarksUpdateRenderInfoSystem"/> class.
        /// </summary>
        /// <param name="reelEngineId">ReelEngine id.</param>
        /// <param name="entitiesEngine">Holds entities and providing related functionality.</param>
        /// <param name="iconWatermarksDetectorsFacade">Get from reel engine, provide functionality for getting necessary entities.</param>
        /// <param name="iconWatermarksStaticResourceProviderFacade">Provide static resources <see cref="AbstractNode"/> for current icon id.</param>
        /// <param name="iconWatermarkViewUpdaterProvider">Provides <see cref="IIconWatermarkViewUpdater"/> for every icon by it's position.</param>
        /// <param name="iconWatermarksRender">Provide <see cref="IconWatermarksRenderInfo"/>s for rendering.</param>
        /// <param name="iconWatermarksOffsetCalculator">Position offset, make easy to handle different watermark's positions.</param>
        /// <param name="iconEnumerator">Base feature for ReelEngine configuration.</param>
        /// <param name="iconWatermarksConfigurationStorage">Contains watermark's configurations mapped to unique key.</param>
        public IconWatermarksUpdateRenderInfoSystem(
            int reelEngineId,
            Engine entitiesEngine,
            IIconWatermarksDetectorsFacade iconWatermarksDetectorsFacade,
            IIconWatermarksStaticResourceProviderFacade iconWatermarksStaticResourceProviderFacade,
            IIconWatermarkViewUpdaterProvider iconWatermarkViewUpdaterProvider,
            IIconWatermarksRender iconWatermarksRender,
            IIconWatermarksOffsetCalculator iconWatermarksOffsetCalculator,
            global::ReelsEngine.IIconEnumerator iconEnumerator,
            IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage)
                : base(entitiesEngine)
        {
            this._reelEngineId = reelEngineId;
            this._iconWatermarksDetectorsFacade = iconWatermarksDetectorsFacade;
            this._iconWatermarksStaticResourceProviderFacade = iconWatermarksStaticResourceProviderFacade;
            this._iconWatermarkViewUpdaterProvider = iconWatermarkViewUpdaterProvider;
            this._iconWatermarksRender = iconWatermarksRender;
            this._iconWatermarksOffsetCalculator = iconWatermarksOffsetCalculator;
            this._iconEnumerator = iconEnumerator;
            this._iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
            this._drawIndex = entitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            this._positionIndex = entitiesEngine.GetComponentIndex(ComponentNames.Position);
            this._reelIndex = entitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            this._visibleIndex = entitiesEngine.GetComponentIndex(ComponentNames.Visible);
            this._enumIndex = entitiesEngine.GetComponentIndex(ComponentNames.EnumerationIndex);
            this._drawableEntities = entitiesEngine.GetEntities(
                entitiesEngine.GetFilterByIndex(
                this._drawIndex,
                this._positionIndex,
                this._reelIndex));
        }

        /// <summary>
        /// Allows to use <see cref="IconWatermarkDetectorComponentBase"/> and adding it's <see cref="IconWatermarksRenderInfo"/>s.
        /// </summary>
        /// <param name="watermarkKey">Key, mapped to <see cref="IconWatermarksConfiguration"/>.</param>
        public void EnableAddingIconWatermarkRenderInfo(string watermarkKey)
        {
            // Enabling a key twice has no further effect; a single Disable then removes it.
            if (!this._watermarksAllowedForRender.Contains(watermarkKey))
            {
                this._watermarksAllowedForRender.Add(watermarkKey);
            }
        }

        /// <summary>
        /// Denies to use <see cref="IconWatermarkDetectorComponentBase"/> and adding it's <see cref="IconWatermarksRenderInfo"/>s..
        /// </summary>
        /// <param name="watermarkKey">Key, mapped to <see cref="IconWatermarksConfiguration"/>.</param>
        public void DisableAddingIconWatermarkRenderInfo(string watermarkKey)
        {
            if (this._watermarksAllowedForRender.Contains(watermarkKey))
            {
                this._watermarksAllowedForRender.Remove(watermarkKey);
            }
        }

        /// <summary>
        /// Called every update.
        /// </summary>
        /// <param name="time">Current game time.</param>
        public override void Update(GameTime time)
        {
            // The list is cleared before the early return, so turning off the last key also
            // removes the watermarks drawn last frame.
            this.OnBeginUpdate();
            if (this._watermarksAllowedForRender.Count == 0)
            {
                return;
            }

            foreach (Entity drawableEntity in this._drawableEntities.Array)
            {
                // Entities that are hidden get no watermark.
                if (!drawableEntity.Get<bool>(this._visibleIndex))
                {
                    continue;
                }

                int drawIndex = drawableEntity.Get<int>(this._drawIndex);
                // A draw index of -1 marks an entity with nothing to draw.
                if (drawIndex == -1)
                {
                    continue;
                }

                int reelId = drawableEntity.Get<int>(this._reelIndex);
                Vector2D drawablePosition = drawableEntity.Get<Vector2D>(this._positionIndex);
                uint enumIndex = drawableEntity.Get<uint>(this._enumIndex);
                // A line id of -1 is later read by detectors as an icon on a fake reel, not on a
                // win line.
                int lineId = this._iconEnumerator.GetWinTapeIconLineId(reelId, enumIndex);

                this.OnUpdate(reelId, drawIndex, drawablePosition, lineId, enumIndex);
            }
        }

        /// <summary>
        /// Updates and prepare <see cref="IconWatermarksRenderInfo"/> for drawing for specific <see cref="ReelEngine"/> icon.
        /// </summary>
        /// <param name="reelId">Reel id.</param>
        /// <param name="drawId">Icon id inside reel.</param>
        /// <param name="drawablePosition">Icon position.</param>
        /// <param name="lineId">Win reel id.</param>
        /// <param name="enumIndex">Enumeration index inside reel.</param>
        private void OnUpdate(int reelId, int drawId, Vector2D drawablePosition, int lineId, uint enumIndex)
        {
            var availableWatermarkKeys = this._iconWatermarksDetectorsFacade.GetAvailableWatermarkKeys(this._reelEngineId, reelId, lineId, drawId, enumIndex);
            // Keys come from the detectors for this icon and are then filtered against the keys
            // switched on by events.
            if (availableWatermarkKeys.Count == 0)
            {
                return;
            }

            for (int i = 0; i < availableWatermarkKeys.Count; i++)
            {
                string watermarkKey = availableWatermarkKeys[i];
                if (!this._watermarksAllowedForRender.Contains(watermarkKey))
                {
                    continue;
                }

                AbstractNode staticResource = this._iconWatermarksStaticResourceProviderFacade.GetResource(watermarkKey, this._reelEngineId, reelId, lineId, drawId);
                if (staticResource == null)
                {
                    // A missing resource skips only this key; the remaining keys for this icon
                    // are still processed.
                    continue;
                }

                var configuration = this._iconWatermarksConfigurationStorage.GetConfigurationByKey(watermarkKey);
                // A zero size or an unknown location makes the offset infinite, and that is
                // rejected below.
                var watermarkSize = this._iconWatermarksConfigurationStorage.GetWatermarkSize(watermarkKey, this._reelEngineId);

                Vector2D watermarkPositionOffset = this._iconWatermarksOffsetCalculator.Calculate(watermarkSize, this._reelEngineId, configuration.Location);
                if (!Vector2D.IsValid(ref watermarkPositionOffset))
                {
                    // Only this bad key is skipped; later keys for the same icon are still
                    // added.
                    continue;
                }

                var iconWatermarkViewUpdater = this._iconWatermarkViewUpdaterProvider.GetViewUpdater(this._reelEngineId, reelId, lineId, drawId, enumIndex);
                Vector2D position = drawablePosition + watermarkPositionOffset;
                this._iconWatermarksRender.Add(this._reelEngineId, new IconWatermarksRenderInfo(staticResource, position, iconWatermarkViewUpdater));
            }
        }

        /// <summary>
        /// Just clean cache.
        /// </summary>
        private void OnBeginUpdate()
        {
            this._iconWatermarksRender.Clear(this._reelEngineId);
        }
    }
}
