// Stand-in written from the program's callers: BRITEVEX.Machines.SlotEngine.ComplexIconModelFactoryParam is used here but not held by this program.

namespace BRITEVEX.Machines.SlotEngine
{
    public partial class ComplexIconModelFactoryParam
    {
        public ComplexIconModelFactoryParam() { }
        public ComplexIconModelFactoryParam(dynamic arg0, int[] empty) { }
    }
}
