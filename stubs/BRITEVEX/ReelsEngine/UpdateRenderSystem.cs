// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.UpdateRenderSystem is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class UpdateRenderSystem : global::Monosyne.Entities.AbstractSystem
    {
        public UpdateRenderSystem() { }
        public virtual dynamic Drawable { get; set; }
        protected virtual global::BRITEVEX.ReelsEngine.IconsInfo GetIconInfo(int reel, int drawId, global::Monosyne.Vector2D drawablePosition, bool animated, global::Monosyne.Actions.Interval.AbstractIntervalAction currentAction = null) => default;
        protected virtual void OnUpdate(global::Monosyne.Entities.Entity entity, int reel, int id, global::Monosyne.Vector2D position) { }
        public UpdateRenderSystem(global::Monosyne.Entities.Engine entitiesEngine, global::ReelsEngine.InternalReelsConfig config, global::ReelsEngine.IIconModel iconModel, global::BRITEVEX.ReelsEngine.IReelsIconsObject iconRenderObject, global::BRITEVEX.ReelsEngine.IReelsIconsObject animIconRenderObject)
            : base(entitiesEngine)
        {
            Config = config;
        }

        /// <summary>The reels' config the system draws by (its symbol size).</summary>
        protected global::ReelsEngine.InternalReelsConfig Config { get; }
        public virtual dynamic VelocityIndex { get; set; }
        public virtual dynamic animIconRenderObject { get; set; }
        public virtual global::Monosyne.Entities.Index animationIndex { get; set; }
        public virtual dynamic iconRenderObject { get; set; }
    }
}
