// Stand-in for the Monosyne engine's system collection of an entity engine (Engine.SortedSystemCollection): the systems
// registered on the engine, the active ones in their update order.
using System.Collections.Generic;
using System.Linq;

namespace Monosyne.Entities
{
    public class SortedSystemCollection
    {
        private readonly List<AbstractSystem> _systems = new List<AbstractSystem>();

        /// <summary>The active systems, by update order.</summary>
        public ActiveSystemList ActiveSystems
        {
            get
            {
                lock (_systems)
                    return new ActiveSystemList(_systems.Where(s => s.Active).OrderBy(s => s.UpdateOrder).ToList());
            }
        }

        internal void Add(AbstractSystem system)
        {
            lock (_systems)
                if (!_systems.Contains(system))
                    _systems.Add(system);
        }

        internal void Remove(AbstractSystem system)
        {
            lock (_systems)
                _systems.Remove(system);
        }

        /// <summary>A snapshot of the active systems.</summary>
        public class ActiveSystemList
        {
            public ActiveSystemList(IReadOnlyList<AbstractSystem> collection)
            {
                Collection = collection;
            }

            public IReadOnlyList<AbstractSystem> Collection { get; }
        }
    }
}
