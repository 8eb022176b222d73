// Stand-in written from the program's callers: Monosyne.Entities.Entity is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class Entity
    {
        public Entity() { }
        public virtual void AddComponent(string velocity, dynamic zero) { }
        public Entity(dynamic entitiesEngine) { }
        public virtual T Get<T>(global::Monosyne.Entities.Index componentIndex) => default;
        public virtual bool HasComponent<T>(dynamic velocityIndex) => default;
        public virtual void RemoveComponent(string arg0) { }
        public virtual void Set(global::Monosyne.Entities.Index arg0, dynamic position) { }
        public virtual global::Monosyne.Vector2D TryGetEntityIndex(dynamic arg0, global::Monosyne.Vector2D arg1) => default;
        public virtual T TryGetEntityIndex<T>(dynamic arg0, global::Monosyne.Vector2D arg1) => default;
        public virtual void TrySetEntityIndex(global::Monosyne.Entities.Index drawableIndex, int iconId) { }
        public virtual void TrySetEntityIndex<T>(global::Monosyne.Entities.Index drawableIndex, int arg1) { }
        public virtual void Unregister() { }
    }
}
