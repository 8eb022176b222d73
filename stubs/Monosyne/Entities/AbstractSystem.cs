// Stand-in for the Monosyne engine's entity system (Monosyne.Entities.AbstractSystem): a system over an entity engine's
// entities; registering it puts it (active) among the engine's systems, unregistering takes it out.
namespace Monosyne.Entities
{
    public class AbstractSystem
    {
        public AbstractSystem() { }
        public AbstractSystem(global::Monosyne.Entities.Engine entitiesEngine) { Engine = entitiesEngine; }
        public virtual bool Active { get; set; }
        public virtual global::Monosyne.Entities.Engine Engine { get; set; }

        public virtual void Register()
        {
            Active = true;
            Engine?.SortedSystemCollection.Add(this);
        }

        public virtual void Unregister()
        {
            Active = false;
            Engine?.SortedSystemCollection.Remove(this);
        }

        public virtual int UpdateOrder { get; set; }
        public virtual void Update(global::Monosyne.GameTime time) { }
    }
}
