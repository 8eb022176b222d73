// Stand-in written from the program's callers: ReelsEngine.Systems.IEntityCacheSystemAware is used here but not held by this program.

namespace ReelsEngine.Systems
{
    public partial interface IEntityCacheSystemAware
    {
        global::ReelsEngine.Systems.EntityCacheMappingSystem EntityCacheMappingSystem { get; set; }
    }
}
