// Stand-in written from the program's callers: namespace BRITEVEX.Promotions.Repository is used here but not held by this program.

namespace BRITEVEX.Promotions.Repository
{
}
