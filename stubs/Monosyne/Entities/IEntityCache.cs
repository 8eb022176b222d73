// Stand-in written from the program's callers: Monosyne.Entities.IEntityCache is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial interface IEntityCache
    {
        bool TryGetEntity(dynamic reel, int line, out dynamic entityFromCache);
    }
}
