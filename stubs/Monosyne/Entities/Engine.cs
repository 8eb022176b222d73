// Stand-in for the Monosyne engine's entity engine (Monosyne.Entities.Engine), the store the reel engine keeps its symbols in: the
// component kinds by name (an index each), the entities registered, and the entities of a filter (those having all its kinds).
using System.Collections.Generic;
using System.Linq;
using Monosyne.Utils;

namespace Monosyne.Entities
{
    public class Engine
    {
        private readonly Dictionary<string, Index> _indices = new Dictionary<string, Index>();
        private readonly List<Entity> _entities = new List<Entity>();

        /// <summary>The systems registered on the engine.</summary>
        public SortedSystemCollection SortedSystemCollection { get; } = new SortedSystemCollection();

        public Index GetComponentIndex(string componentName)
        {
            lock (_indices)
            {
                if (!_indices.TryGetValue(componentName ?? string.Empty, out var index))
                    _indices[componentName ?? string.Empty] = index = new Index(componentName, _indices.Count);
                return index;
            }
        }

        public IArrayHolder<Entity> GetAllEntities()
        {
            lock (_entities)
                return new ArrayHolder<Entity>(_entities.ToArray());
        }

        public Filter GetFilterByIndex(params Index[] indices) => new Filter(indices);

        public IArrayHolder<Entity> GetEntities(Filter filter)
        {
            lock (_entities)
                return new ArrayHolder<Entity>(_entities.Where(filter.Matches).ToArray());
        }

        internal void Add(Entity entity)
        {
            lock (_entities)
                if (!_entities.Contains(entity))
                    _entities.Add(entity);
        }

        internal void Remove(Entity entity)
        {
            lock (_entities)
                _entities.Remove(entity);
        }
    }
}
