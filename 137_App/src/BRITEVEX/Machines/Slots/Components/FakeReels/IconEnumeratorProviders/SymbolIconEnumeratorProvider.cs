// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders.SymbolIconEnumeratorProvider is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders
{
    public partial class SymbolIconEnumeratorProvider
    {
        public virtual global::ReelsEngine.IIconEnumerator CreateIconEnumerator() => default;
        public SymbolIconEnumeratorProvider() { }
    }
}
