// Stand-in written from the program's callers: BRITEVEX.Machines.Renvatra.Contracts.SymbolIconModelFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Renvatra.Contracts
{
    public partial class SymbolIconModelFactory
    {
        public SymbolIconModelFactory() { }
        public SymbolIconModelFactory(int arg0) { }
    }
}
