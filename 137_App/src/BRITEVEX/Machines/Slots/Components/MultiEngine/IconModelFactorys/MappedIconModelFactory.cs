// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys.MappedIconModelFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys
{
    public partial class MappedIconModelFactory
    {
        public MappedIconModelFactory() { }
        public MappedIconModelFactory(dynamic arg0, dynamic arg1, global::System.Collections.Generic.KeyValuePair<int, int> arg2, global::System.Collections.Generic.KeyValuePair<int, int> arg3, global::System.Collections.Generic.KeyValuePair<int, int> arg4, global::System.Collections.Generic.KeyValuePair<int, int> arg5, global::System.Collections.Generic.KeyValuePair<int, int> arg6, global::System.Collections.Generic.KeyValuePair<int, int> arg7, global::System.Collections.Generic.KeyValuePair<int, int> arg8, global::System.Collections.Generic.KeyValuePair<int, int> arg9) { }
        public MappedIconModelFactory(global::BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys.IIconModelFactory iconModelFactory, global::System.Collections.Generic.KeyValuePair<int, int>[] scatterIconMapping, global::System.Collections.Generic.KeyValuePair<int, int>[] scatterIconMapping2) { }
    }
}
