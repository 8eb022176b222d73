// Stand-in written from the program's callers: namespace BRITEVEX.TimeBonuses.API.Service.Exceptions is used here (125/LottoBonus imports it) but not held by this program.

namespace BRITEVEX.TimeBonuses.API.Service.Exceptions
{
}
