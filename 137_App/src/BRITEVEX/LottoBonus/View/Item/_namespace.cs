// Stand-in written from the program's callers: namespace BRITEVEX.LottoBonus.View.Item is used here (125/LottoBonus imports it) but not held by this program.

namespace BRITEVEX.LottoBonus.View.Item
{
}
