/*
 * Renders each reel entity every frame and can add a scatter-anticipation overlay. The overlay is
 * drawn only for a scatter icon when the public flag set by the reel engine is on, the detector
 * allows anticipation on that reel and the entity carries a velocity component. In that case an
 * extra static icon with the configured static-animation id goes into the static list at the same
 * position. Each icon then goes into the animated list if it has an animation action, or into the
 * static list if it has none.
 */
namespace BRITEVEX.Machines.Games.Game510.Slot.ReelsEngine
{
    using Linq.Extras;
    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Entities;
    using global::ReelsEngine;
    using global::ReelsEngine.Systems;
    using BRITEVEX.ReelsEngine;

    internal class WickedHeistUpdateRenderSystem : UpdateRenderSystem
    {
        private readonly ISlotComponents510Configuration _configuration;
        private readonly WickedHeistScatterIconDetector _iconDetector;

        /// <summary>
        /// Written by the reel engine's acceleration, braking and stop handlers, and read once per
        /// entity in OnUpdate.
        /// </summary>
        public bool IsScatterDrawable;

        public WickedHeistUpdateRenderSystem(
            Engine entitiesEngine,
            InternalReelsConfig config,
            IIconModel iconModel,
            IReelsIconsObject iconRenderObject,
            IReelsIconsObject animIconRenderObject,
            ISlotComponents510Configuration configuration,
            WickedHeistScatterIconDetector iconDetector)
                : base(entitiesEngine, config, iconModel, iconRenderObject, animIconRenderObject)
        {
            _configuration = configuration;
            _iconDetector = iconDetector;

            // Marks every entity of the entities engine as drawable.
            Drawable = entitiesEngine.GetAllEntities();
        }

        protected override void OnUpdate(Entity entity, int reel, int id, Vector2D position)
        {
            var action = entity.Get<AbstractIntervalAction>(animationIndex);

            // IndexOf returns -1 when the id is not in the configured scatter list.
            bool isScatter = _configuration.ScatterIconsIds.IndexOf(id) != -1;

            int iconId = id;

            // All four conditions must hold. The velocity check limits the overlay to entities
            // that carry a velocity component.
            if (isScatter && IsScatterDrawable && _iconDetector.DetectScatterAnticipationOnReel(reel) &&
                entity.HasComponent<Vector2D>(VelocityIndex))
            {
                IconsInfo staticAnimIcon = GetIconInfo(
                    reel,
                    _configuration.WildIconStaticAnimId,
                    position,
                    false,
                    null);

                // Added to the static list before the icon's own entry, which is appended further
                // down.
                iconRenderObject.DrawableIcons.Add(staticAnimIcon);
            }

            // An entity without an animation action is drawn as a plain static icon, and the
            // method ends here.
            if (action == null)
            {
                IconsInfo iconInfo = GetIconInfo(reel, iconId, position, false, null);
                iconRenderObject.DrawableIcons.Add(iconInfo);
                return;
            }

            // Entities with an action are drawn in the animated list, and the action is passed
            // along with the icon.
            IconsInfo iconInfoForAnim = GetIconInfo(reel, iconId, position, true, action);

            animIconRenderObject.DrawableIcons.Add(iconInfoForAnim);
        }
    }
}
