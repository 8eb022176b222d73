// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.ImmediatelyBrakingSystem is used here but not held by this program.
// A reel engine system that brakes the reels at once; registered on the reels' entities engine (before the reels
// system, by its update order) while the machine jumps to a bonus, unregistered after.

namespace BRITEVEX.GameNRE.Model
{
    public partial class ImmediatelyBrakingSystem : global::Monosyne.Entities.AbstractSystem
    {
        public ImmediatelyBrakingSystem() { }
        public ImmediatelyBrakingSystem(global::Monosyne.Entities.Engine entitiesEngine) : base(entitiesEngine) { }
    }
}
