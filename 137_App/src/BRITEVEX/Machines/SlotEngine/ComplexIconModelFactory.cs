// Stand-in written from the program's callers: BRITEVEX.Machines.SlotEngine.ComplexIconModelFactory is used here but not held by this program.

namespace BRITEVEX.Machines.SlotEngine
{
    public partial class ComplexIconModelFactory
    {
        public ComplexIconModelFactory() { }
        public ComplexIconModelFactory(dynamic arg0) { }
    }
}
