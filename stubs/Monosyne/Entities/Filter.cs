// Stand-in for the Monosyne engine's entity filter (Monosyne.Entities.Filter): the component kinds an entity must all have to be
// one of the filter's entities.
using System.Collections.Generic;
using System.Linq;

namespace Monosyne.Entities
{
    public class Filter
    {
        internal Filter(IEnumerable<Index> indices)
        {
            Indices = indices.ToArray();
        }

        public IReadOnlyList<Index> Indices { get; }

        public bool Matches(Entity entity) => Indices.All(entity.Has);
    }
}
