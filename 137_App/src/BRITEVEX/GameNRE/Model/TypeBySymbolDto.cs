// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.TypeBySymbolDto is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class TypeBySymbolDto
    {
        public virtual dynamic OldToNewIdsMap { get; set; }
    }
}
