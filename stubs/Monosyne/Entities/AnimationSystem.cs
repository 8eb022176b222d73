// Stand-in written from the program's callers: Monosyne.Entities.AnimationSystem is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class AnimationSystem : AbstractSystem
    {
        public AnimationSystem() { }
        public AnimationSystem(global::Monosyne.Entities.Engine entitiesEngine, global::ReelsEngine.IIconModel iconModel) : base(entitiesEngine) { }
        /// <summary>Starts the named animation on the entity's icon; false when the icon has none (here: no icon animates by itself).</summary>
        public virtual bool StartAnimation(global::Monosyne.Entities.Entity entity, string animation) => false;
        public virtual bool StopAnimation(global::Monosyne.Entities.Entity entity, string animation) => false;
        public virtual global::Monosyne.Scene.V3.AbstractNode GetSceneIcon(dynamic reel, dynamic drawId) => default;
        public virtual void StartAnimations(global::Monosyne.Scene.V3.AbstractNode icon, global::System.Collections.Generic.IEnumerable<global::Monosyne.Entities.Entity> entities, global::Monosyne.Actions.Interval.AbstractIntervalAction action) { }
        public virtual void StopAnimations(global::Monosyne.Scene.V3.AbstractNode icon, global::System.Collections.Generic.IEnumerable<global::Monosyne.Entities.Entity> entities, global::Monosyne.Actions.Interval.AbstractIntervalAction action) { }
    }
}
