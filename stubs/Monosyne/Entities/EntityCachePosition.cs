// Stand-in written from the program's callers: Monosyne.Entities.EntityCachePosition is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class EntityCachePosition
    {
        public EntityCachePosition() { }
        public EntityCachePosition(dynamic reel, int lineIndex) { }
    }
}
