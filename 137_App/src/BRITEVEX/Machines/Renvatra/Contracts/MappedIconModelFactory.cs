// Stand-in written from the program's callers: BRITEVEX.Machines.Renvatra.Contracts.MappedIconModelFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Renvatra.Contracts
{
    public partial class MappedIconModelFactory
    {
        public MappedIconModelFactory() { }
        public MappedIconModelFactory(dynamic arg0, global::System.Collections.Generic.KeyValuePair<int, int>[] arg1, global::System.Collections.Generic.KeyValuePair<int, int>[] iconSoundMapping) { }
    }
}
