// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.IConverter is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial interface IConverter<T1, T2>
    {
    }
}
