// Stand-in written from the program's callers: Monosyne.Entities.Engine is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class Engine
    {
        public virtual dynamic GetAllEntities() => default;
        public virtual global::Monosyne.Entities.Index GetComponentIndex(string drawableIndex) => default;
        public virtual global::Monosyne.Utils.IArrayHolder<global::Monosyne.Entities.Entity> GetEntities(dynamic processAnimationFilter) => default;
        public virtual dynamic GetFilterByIndex(global::Monosyne.Entities.Index processAnimationIndex) => default;
        public virtual dynamic GetFilterByIndex(global::Monosyne.Entities.Index index, global::Monosyne.Entities.Index arg1) => default;
        public virtual dynamic GetFilterByIndex(dynamic arg0, dynamic arg1, dynamic arg2) => default;
        public virtual void RemoveAllStickyIconEntities() { }
    }
}
