// Stand-in written from the program's callers: Monosyne.Entities.BrakingSystem is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class BrakingSystem
    {
        public BrakingSystem() { }
        public BrakingSystem(global::Monosyne.Entities.Engine engine) { }

        /// <summary>Puts the reel entity into braking (the reel engine's own system does the work).</summary>
        protected virtual void StopEntity(global::Monosyne.Entities.Entity entity) { }
    }
}
