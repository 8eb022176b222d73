// Stand-in written from the program's callers: Monosyne.Entities.AbstractSystem is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class AbstractSystem
    {
        public AbstractSystem() { }
        public AbstractSystem(global::Monosyne.Entities.Engine entitiesEngine) { Engine = entitiesEngine; }
        public virtual bool Active { get; set; }
        public virtual global::Monosyne.Entities.Engine Engine { get; set; }
        /// <summary>Puts the system on its engine's system list (Unregister takes it off).</summary>
        public virtual void Register() => Engine?.SortedSystemCollection.Add(this);
        public virtual void Unregister() => Engine?.SortedSystemCollection.Remove(this);
        public virtual int UpdateOrder { get; set; }
        public virtual void Update(global::Monosyne.GameTime time) { }
    }
}
