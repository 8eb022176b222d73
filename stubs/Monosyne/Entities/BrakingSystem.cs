// Stand-in written from the program's callers: Monosyne.Entities.BrakingSystem is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class BrakingSystem
    {
        public BrakingSystem() { }
        public BrakingSystem(global::Monosyne.Entities.Engine engine) { }
    }
}
