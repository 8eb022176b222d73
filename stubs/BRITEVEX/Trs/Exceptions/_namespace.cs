// Stand-in written from the program's callers: namespace BRITEVEX.Trs.Exceptions is used here (125/LottoBonus imports it) but not held by this program.

namespace BRITEVEX.Trs.Exceptions
{
}
