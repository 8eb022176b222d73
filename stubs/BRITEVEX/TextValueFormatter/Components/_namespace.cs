// Stand-in written from the program's callers: namespace BRITEVEX.TextValueFormatter.Components is used here (125/LottoBonus imports it) but not held by this program.

namespace BRITEVEX.TextValueFormatter.Components
{
}
