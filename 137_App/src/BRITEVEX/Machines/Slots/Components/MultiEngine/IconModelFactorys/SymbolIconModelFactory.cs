// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys.SymbolIconModelFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys
{
    public partial class SymbolIconModelFactory
    {
        public SymbolIconModelFactory() { }
        public SymbolIconModelFactory(int maxIconsCount) { }
        public SymbolIconModelFactory(int arg0, int arg1) { }
        public SymbolIconModelFactory(int maxIconCount, int startIconIndexExceptScatter, dynamic arg2) { }
        public SymbolIconModelFactory(int arg0, int arg1, string empty, string arg3) { }
    }
}
