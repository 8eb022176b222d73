// Stand-in written from the program's callers: Monosyne.Entities.BrakingSystem is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class BrakingSystem : AbstractSystem
    {
        public BrakingSystem() { }
        public BrakingSystem(global::Monosyne.Entities.Engine engine) : base(engine) { }

        /// <summary>A braking reel turned back (the bounce before it rests), with the reel's index.</summary>
        public event global::System.Action<int> DirectionChange;

        protected void OnDirectionChange(int reel) => DirectionChange?.Invoke(reel);

        /// <summary>Puts the reel entity into braking (the reel engine's own system does the work).</summary>
        protected virtual void StopEntity(global::Monosyne.Entities.Entity entity) { }
    }
}
