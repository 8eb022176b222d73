// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.ProviderFactory is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class ProviderFactory
    {
        public virtual dynamic GetProvider<T1, T2>() => default;
    }
}
