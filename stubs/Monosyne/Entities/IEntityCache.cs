// Stand-in for the Monosyne engine's entity cache (Monosyne.Entities.IEntityCache), written from its callers: the
// entities (icons) a reel engine holds, by reel and line.
namespace Monosyne.Entities
{
    public partial interface IEntityCache
    {
        /// <summary>The reel's entities, by line.</summary>
        Entity[] this[int reel] { get; }

        Entity this[int reel, int line] { get; set; }

        bool TryGetEntity(int reel, int line, out Entity entityFromCache);
    }
}
