// Stand-in for the Monosyne engine's entity (Monosyne.Entities.Entity): a symbol of the reels as its components (position,
// drawable index, reel, line, ...), by the engine's component index; found by the engine's filters once registered.
using System.Collections.Generic;

namespace Monosyne.Entities
{
    public class Entity
    {
        private readonly Engine _engine;
        private readonly Dictionary<Index, object> _components = new Dictionary<Index, object>();

        public Entity(Engine entitiesEngine)
        {
            _engine = entitiesEngine;
        }

        public void AddComponent<T>(string componentName, T value)
        {
            _components[_engine.GetComponentIndex(componentName)] = value;
        }

        public void RemoveComponent(string componentName)
        {
            _components.Remove(_engine.GetComponentIndex(componentName));
        }

        public bool Has(Index componentIndex) => componentIndex != null && _components.ContainsKey(componentIndex);

        public bool HasComponent<T>(Index componentIndex) => componentIndex != null && _components.TryGetValue(componentIndex, out var value) && value is T;

        public T Get<T>(Index componentIndex) => (T)_components[componentIndex];

        public void Set<T>(Index componentIndex, T value)
        {
            _components[componentIndex] = value;
        }

        /// <summary>The component's value when the entity has it as a T, else the fallback.</summary>
        public T TryGetEntityIndex<T>(Index componentIndex, T fallback = default(T)) =>
            componentIndex != null && _components.TryGetValue(componentIndex, out var value) && value is T typed ? typed : fallback;

        /// <summary>Sets the component only when the entity has it.</summary>
        public void TrySetEntityIndex<T>(Index componentIndex, T value)
        {
            if (Has(componentIndex))
                _components[componentIndex] = value;
        }

        public void Register()
        {
            _engine.Add(this);
        }

        public void Unregister()
        {
            _engine.Remove(this);
        }
    }
}
