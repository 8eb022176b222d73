// Stand-in for the Monosyne entity engine's system list (Monosyne.Entities.SortedSystemCollection): the systems registered on
// the engine, in their update order.
using System.Collections.Generic;
using System.Linq;

namespace Monosyne.Entities
{
    public class SortedSystemCollection
    {
        private readonly List<AbstractSystem> _systems = new List<AbstractSystem>();

        /// <summary>The registered systems, by update order.</summary>
        public SystemList ActiveSystems
        {
            get
            {
                lock (_systems)
                    return new SystemList(_systems.OrderBy(s => s.UpdateOrder).ToList());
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

        public class SystemList
        {
            public SystemList(IReadOnlyList<AbstractSystem> collection)
            {
                Collection = collection;
            }

            public IReadOnlyList<AbstractSystem> Collection { get; }
        }
    }
}
