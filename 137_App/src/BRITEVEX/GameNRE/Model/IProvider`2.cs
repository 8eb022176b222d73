// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.IProvider is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial interface IProvider<T1, T2>
    {
    }
}
