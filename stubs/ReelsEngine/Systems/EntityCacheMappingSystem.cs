// Stand-in written from the program's callers: ReelsEngine.Systems.EntityCacheMappingSystem is used here but not held by this program.

namespace ReelsEngine.Systems
{
    public partial class EntityCacheMappingSystem
    {
    }
}
