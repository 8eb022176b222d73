// Stand-in written from the program's callers: namespace BRITEVEX.UserBonuses.API.SkuModelConverter is used here but not held by this program.

namespace BRITEVEX.UserBonuses.API.SkuModelConverter
{
}
