// Stand-in for the reel engine's braking calculation system (ReelsEngine.Systems.BrakingCalculationSystem): works out
// where each braking reel's entities come to rest; a subclass engine unregisters it to use its own.
namespace ReelsEngine.Systems
{
    public partial class BrakingCalculationSystem : global::Monosyne.Entities.AbstractSystem
    {
        public BrakingCalculationSystem(global::Monosyne.Entities.Engine entitiesEngine) : base(entitiesEngine)
        {
        }
    }
}
